/*
 * Pairs a display name with a value. GetAllNodeName() fills Display with a list name and Value
 * with the same name wrapped in braces, the form a rule uses as a placeholder.
 */
namespace ValdeNo
{
    public class MyDictionaryMode
    {
        private string _display;
        private string _value;

        public string Display
        {
            get => _display;
            set => _display = value;
        }

        public string Value {
            get
            {
                return _value;
            }
            set => _value = value;
        }
    }
}
