/*
 * A scroll view whose constructor sets its background to the shared answer background colour.
 */
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class MyScrollView : ScrollView
    {
        public MyScrollView() : base()
        {
            this.BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER;
        }
    }
}
