/*
 * Builds the row template for the major list. Each row is a grid with an auto-fitting label bound
 * to the item's TextResult on the left and a tappable glyph on the right that raises the remove
 * handler. The factory runs once per created cell, so each row gets its own controls and tap
 * recognizer.
 */
using SellaFen.Forms.Controls;
using Xamarin.Forms;

namespace SellaFen.Forms.Views.Details
{
    public partial class ProfileDetailsView : TabbedPage
    {
        private void LoadMajorListTemplate()
        {
            // Do not share view instances across rows here, because this lambda is called once for
            // each cell the list creates.
            lstMajorList.ItemTemplate = new DataTemplate(()=>
            {
                var majorGrid = new Grid
                {
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition(),
                        new ColumnDefinition { Width = new GridLength(30)}
                    },
                    RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(1, GridUnitType.Star)}
                    },
                    Padding = new Thickness(5,5,5,5)
                };
                var lblResult = new AutoFitLabel()
                {
                    StyleId = "lblMajorName"
                };
                #region RowDef 1
            
                var lblRemove = new Label
                {
                    FontSize = 25,
                    BackgroundColor = Color.Transparent,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "FaSolid",
                    Text = "\uF00D",
                    TextColor = Color.Black
                };
                var tapGestureRecognizer = new TapGestureRecognizer();
                // Every row uses the same handler. The sender is the tapped label, which inherits
                // the row's item as its binding context.
                tapGestureRecognizer.Tapped += Event_RemoveButtonClicked;
                lblRemove.GestureRecognizers.Add(tapGestureRecognizer);
                // The path is resolved against each row's item, so items need a TextResult
                // property. Without it, the label stays blank.
                var lblResultBinding = new Binding()
                {
                    Path = "TextResult"
                };
                lblResult.SetBinding(Label.TextProperty, lblResultBinding);
                lblResult.FontFamily = "CabinBold";
                lblResult.VerticalOptions = LayoutOptions.FillAndExpand;
                // The arguments are column then row, which puts the glyph in column 1 and the text
                // in column 0.
                majorGrid.Children.Add(lblRemove, 1, 0);
                majorGrid.Children.Add(lblResult, 0, 0);

                #endregion
               
                return new ViewCell {View = majorGrid};
            });
        }
    }
}
