// Stand-in for Mono.Android's Java.Lang: Object, the base of every bound Java type the app names.
namespace Java.Lang
{
    public class Object
    {
        readonly string text;

        public Object()
        {
        }

        internal Object(string text)
        {
            this.text = text;
        }

        public override string ToString() => text ?? base.ToString();
    }
}
