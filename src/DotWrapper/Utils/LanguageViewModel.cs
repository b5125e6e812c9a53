namespace DotWrapper.Utils
{
    public class LanguageViewModel
    {
        private string _text;
        public string Text
        {
            set { this._text = value; }
            get { return this._text; }
        }

        private string _value;
        public string Value
        {
            set { this._value = value; }
            get { return this._value; }
        }
    }
}
