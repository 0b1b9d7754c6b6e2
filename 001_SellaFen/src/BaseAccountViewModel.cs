/*
 * Extends BaseViewModel with two child view models created in the constructor: a
 * RequireAccountViewModel tagged with the concrete subclass's type name, and a
 * ContentMessageViewModel. It also adds events that let a view show or hide a content message. The
 * ShowContentMessage overloads raise OnShowContentMessage with either the stored message or a
 * passed one, and only the two-argument overload also stores the passed message.
 */
using SellaFen.Models;
using System;
using System.Linq.Expressions;

namespace SellaFen
{
    public abstract class BaseAccountViewModel : BaseViewModel
    {
        /// <summary>
        /// Both events start with empty delegates, so they can be raised without a null check when
        /// no handler is attached.
        /// </summary>
        public event EventHandler<string> OnShowContentMessage = delegate { };
        public event EventHandler OnHideContentMessage = delegate { };

        protected BaseAccountViewModel() : base()
		{
			RequireAccountViewModel = new RequireAccountViewModel ();
			// GetType gives the runtime subclass name, for example CollegeAboutViewModel rather
			// than BaseAccountViewModel.
			if (RequireAccountViewModel != null)
				RequireAccountViewModel.ParentViewModel = this.GetType ().Name;
            
            ContentMessageViewModel = new ContentMessageViewModel();
        }

		public RequireAccountViewModel RequireAccountViewModel { get; set; }
		public ContentMessageViewModel ContentMessageViewModel { get; set; }

		public virtual void ShowContentMessage() {
            OnShowContentMessage(this, this.ContentMessageViewModel.Message);
        }

        public virtual void ShowContentMessage(object sender) {
            OnShowContentMessage(sender, this.ContentMessageViewModel.Message);
        }

        public virtual void ShowContentMessage(string message) {
            OnShowContentMessage(this, message);
        }

        public virtual void ShowContentMessage(object sender, string message) {
            this.ContentMessageViewModel.Message = message;
            OnShowContentMessage(sender, message);
        }

        public virtual void HideContentMessage() {
            OnHideContentMessage(this, null);
        }
    }
}
