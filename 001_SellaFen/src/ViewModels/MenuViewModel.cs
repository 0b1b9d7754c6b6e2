/*
 * Menu entry bound to a MainViewModel Section: setting Section also sets Id to the enum's integer,
 * and SectionIcon runs Title through MenuIconConverter on every read.
 */
using System;
using System.Text;
using SellaFen.ValueConverters;

namespace SellaFen.ViewModels
{
    public class MenuViewModel : BaseViewModel
    {
        private MainViewModel.Section m_Section;

        public MenuViewModel()
        {}

        public MainViewModel.Section Section
        {
            get
            {
                return m_Section;
            }
            set
            {
                m_Section = value;
                // For example, Section.Search gives Id 2.
                this.Id = (int)m_Section;
            }
        }
        public String SectionIcon
        {

            get
            {
                var iconBuilder = new MenuIconConverter();
                return iconBuilder.Convert(this.Title);
            }
        }
    }
}
