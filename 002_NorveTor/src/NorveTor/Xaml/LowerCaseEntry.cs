namespace NorveTor.Xaml
{
    /// <summary>
    /// Sets IsLowerCase, which makes the Android renderer use the caps-characters keyboard.
    /// </summary>
    public class LowerCaseEntry : MyEntry
    {
        public LowerCaseEntry()
        {
            IsLowerCase = true;
        }
    }
}
