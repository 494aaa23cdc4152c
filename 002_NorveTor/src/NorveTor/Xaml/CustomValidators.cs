using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    /// <summary>
    /// Flags an Entry's text red whenever it is not a valid e-mail address; the result is exposed
    /// through the read-only IsValid property.
    /// </summary>
    public class EmailValidatorBehavior : Behavior<Entry>
    {
        // From http://www.regular-expressions.info/email.html
        static readonly string emailRegex = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|" + @"([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)" + @"@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";

        #region Bindable Properties
        /// <summary>
        /// OneWayToSource lets a binding in XAML read IsValid back into a view model; the default
        /// starts the field invalid.
        /// </summary>
        static readonly BindablePropertyKey IsValidPropertyKey = BindableProperty.CreateReadOnly("IsValid", typeof(bool), typeof(EmailValidatorBehavior), default(bool), BindingMode.OneWayToSource);
        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;

        public static readonly BindableProperty IsOptionalProperty = BindableProperty.Create("IsOptional", typeof(bool), typeof(EmailValidatorBehavior), false);
        public bool IsOptional
        {
            get { return (bool)GetValue(IsOptionalProperty); }
            set { SetValue(IsOptionalProperty, value); }
        }

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            private set { SetValue(IsValidPropertyKey, value); }
        }
        #endregion

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            // An optional field that starts out empty is valid before any typing; a required field
            // keeps the default false until the first text change.
            if (IsOptional == true && string.IsNullOrEmpty(bindable.Text) == true)
            {
                IsValid = true;
            }
            bindable.TextChanged += HandleTextChanged;
        }

        void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsOptional == true)
            {
                if (String.IsNullOrEmpty(e.NewTextValue) == true)
                {
                    IsValid = true;
                }
                else
                {
                    // The 250 ms timeout makes Regex.IsMatch throw RegexMatchTimeoutException
                    // rather than hang on pathological input; nothing here catches it.
                    IsValid = (Regex.IsMatch(e.NewTextValue, emailRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)));
                }
            }
            else
            {
                // Required field: empty text fails the pattern, so clearing the field turns it
                // invalid.
                IsValid = (Regex.IsMatch(e.NewTextValue, emailRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)));
            }
            ((Entry)sender).TextColor = IsValid ? Color.Default : Color.Red;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            // Unhooking here stops the Entry from keeping this behavior alive after it is removed.
            bindable.TextChanged -= HandleTextChanged;
        }
    }

    /// <summary>
    /// Checks that the text parses as a double and lies within MinLength; text longer than
    /// MaxLength is cut back to MaxLength characters.
    /// </summary>
    public class NumberValidatorBehavior : Behavior<Entry>
    {
        #region Bindable Properties
        static readonly BindablePropertyKey IsValidPropertyKey = BindableProperty.CreateReadOnly("IsValid", typeof(bool), typeof(NumberValidatorBehavior), false);
        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;

        /// <summary>
        /// 0 means no upper limit, since the cap only applies when MaxLength &gt; 0.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(NumberValidatorBehavior), 0);
        public int MinLength
        {
            get { return (int)GetValue(MinLengthProperty); }
            set { SetValue(MinLengthProperty, value); }
        }

        public static readonly BindableProperty MinLengthProperty = BindableProperty.Create("MinLength", typeof(int), typeof(NumberValidatorBehavior), 0);
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }


        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            protected set { SetValue(IsValidPropertyKey, value); }
        }
        #endregion

        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += bindable_TextChanged;
        }

        protected void bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting Text raises TextChanged again with the shortened value, and that second pass
            // sets IsValid and the colour. For example, MaxLength 5 and "123456" become "12345",
            // which then parses as valid.
            if (MaxLength > 0 && e.NewTextValue.Length > MaxLength)
            {
                Entry en = (Entry)sender;
                string s = e.NewTextValue.Substring(0, MaxLength);
                en.Text = s;
            }
            else if (e.NewTextValue.Length < MinLength)
            {
                // Too short counts as invalid even if it parses as a number; with the default
                // MinLength of 0 this branch never runs.
                IsValid = false;
            }
            else
            {
                double number;
                // double.TryParse follows the current culture, so decimal separators and signs
                // such as "-1,5" may pass depending on the locale.
                IsValid = double.TryParse(e.NewTextValue, out number);
            }

            ((Entry)sender).TextColor = IsValid ? Color.Default : Color.Red;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }

    /// <summary>
    /// Zero for both limits removes every length rule, so only the numeric parse decides validity.
    /// </summary>
    public class CPValidatorBehavior : NumberValidatorBehavior
    {
        public CPValidatorBehavior()
        {
            MinLength = 0;
            MaxLength = 0;
        }
    }

    /// <summary>
    /// Same pattern as the e-mail validator, applied to phone numbers.
    /// </summary>
    public class TelephoneValidatorBehavior : Xamarin.Forms.Behavior<Xamarin.Forms.Entry>
    {
        // https://www.safaribooksonline.com/library/view/regular-expressions-cookbook/9781449327453/ch04s02.html
        static readonly string telephoneRegex = @"^\+?\d{1,3}?[- .]?\(?(?:\d{2,3})\)?[- .]?\d\d\d[- .]?\d\d\d\d$";

        #region Bindable Properties
        static readonly BindablePropertyKey IsValidPropertyKey = BindableProperty.CreateReadOnly("IsValid", typeof(bool), typeof(TelephoneValidatorBehavior), default(bool), BindingMode.OneWayToSource);
        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;

        public static readonly BindableProperty IsOptionalProperty = BindableProperty.Create("IsOptional", typeof(bool), typeof(TelephoneValidatorBehavior), false);
        public bool IsOptional
        {
            get { return (bool)GetValue(IsOptionalProperty); }
            set { SetValue(IsOptionalProperty, value); }
        }

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            private set { SetValue(IsValidPropertyKey, value); }
        }
        #endregion

        #region protected method
        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            if (IsOptional == true && string.IsNullOrEmpty(bindable.Text) == true)
            {
                IsValid = true;
            }
            bindable.TextChanged += HandleTextChanged;
        }
        #endregion

        #region private method
        void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsOptional == true)
            {
                if (String.IsNullOrEmpty(e.NewTextValue) == true)
                {
                    IsValid = true;
                }
                else
                {
                    // IgnoreCase has no effect here because the pattern holds only digits and
                    // separators.
                    IsValid = (Regex.IsMatch(e.NewTextValue, telephoneRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)));
                }
            }
            else
            {
                IsValid = (Regex.IsMatch(e.NewTextValue, telephoneRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)));
            }
            ((Entry)sender).TextColor = IsValid ? Color.Default : Color.Red;
        }
        #endregion

        #region protected method
        protected override void OnDetachingFrom(Xamarin.Forms.Entry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
        }
        #endregion
    }
}
