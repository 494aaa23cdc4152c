/*
 * A data object for one menu entry: an id, a title, info text, an image file name, and a title
 * colour and opacity set from an enabled flag in the constructor. The properties are plain get/set
 * wrappers over private fields and raise no change notifications. Bound views therefore do not
 * update when these properties change after construction.
 */
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public class MenuItem
    {
        #region Properties
        /// <summary>
        /// This is a public field, not a property, so bindings cannot read it.
        /// </summary>
        public int Id;
        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }

        private string _infos;
        public string Infos
        {
            get
            {
                return _infos;
            }

            set
            {
                _infos = value;
            }
        }

        private Color _titleColor;
        public Color TitleColor
        {
            get
            {
                return _titleColor;
            }

            set
            {
                _titleColor = value;
            }
        }

        private float _opacity;
        public float Opacity
        {
            get
            {
                return _opacity;
            }

            set
            {
                _opacity = value;
            }
        }


        private string _imgFile;
        public string Image
        {
            get
            {
                return _imgFile;
            }

            set
            {
                _imgFile = value;
            }
        }
        #endregion


        public MenuItem(int id, bool enabled, string title, string infos, string imgFile)
        {
            Id = id;
            Title = title;
            Image = imgFile;
            Infos = infos;
            // Enabled entries get the primary colour at opacity 0.5, and disabled entries get the
            // secondary colour at 0.75.
            if (enabled)
            {
                TitleColor = Constants.COLOR_PRIMARY;
                Opacity = 0.5f;
            }
            else
            {
                TitleColor = Constants.COLOR_SECONDARY;
                Opacity = 0.75f;
            }
        }
    }
}
