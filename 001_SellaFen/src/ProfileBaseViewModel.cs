/*
 * Abstract base for profile screens that share one UserDetails object. Subclasses supply
 * FillUserDetails, which ResetData awaits, and UpdateData. Both RetrieveData overloads raise
 * OnRetrieveData with the details, and the one-argument overload passes the view model itself as
 * sender. IsFirstLoad starts true for subclasses to use.
 */
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SellaFen
{
    public abstract class ProfileBaseViewModel : BaseViewModel
    {
        private UserDetails userDetails;

        /// <summary>
        /// Starts as an empty delegate so it can be raised without a null check.
        /// </summary>
        public event EventHandler<UserDetails> OnRetrieveData = delegate { };
        protected bool IsFirstLoad = true;
        protected ProfileBaseViewModel()
        {
        }

        public UserDetails UserDetails
        {
            get
            {
                return userDetails;
            }
            set
            {
                userDetails = value;
            }
        }

        public async Task ResetData()
        {
            await FillUserDetails();
        }

        public virtual void RetrieveData(UserDetails data)
        {
            RetrieveData(this, data);
        }

        public virtual void RetrieveData(object sender, UserDetails e)
        {
            OnRetrieveData(sender, e);
        }

        protected abstract Task FillUserDetails();
        public abstract Task UpdateData(UserDetails userDetails);
    }
}
