using Xamarin.Forms;

namespace NorveTor.Xaml
{
    #region My Parent button, for add, edit, delete
    /// <summary>
    /// Base for the standard buttons: fixed height, fills its row horizontally, sits at the bottom.
    /// </summary>
    public class MyParentButton : Button
    {
        public MyParentButton()
        {
            this.HeightRequest = 17;

            HorizontalOptions = LayoutOptions.Fill;
            VerticalOptions = LayoutOptions.End;
            FontSize = Constants.FONTSIZE_BUTTON_NEXT;
        }
    }
    #endregion

    #region MyButton default
    public class MyButton : MyParentButton
    {
        public MyButton()
        {
            // The margin must be set before correctMargin, because correctMargin adds to the
            // current value rather than replacing it.
            this.Margin = Constants.BUTTON_MARGIN;
            this.correctMargin();
        }
    }
    #endregion

    #region MyButtonInsidePadding EV-5002
    /// <summary>
    /// Uses a 1-unit narrower side margin than MyButton.
    /// </summary>
    public class MyButtonInsidePadding : MyParentButton
    {
        public MyButtonInsidePadding()
        {
            this.Margin = Constants.BUTTON_MARGIN_INSIDEPADDING;
            this.correctMargin();
        }
    }
    #endregion
}
