/*
 * A label that shows a float formatted with Format (default "0.0") and parses Text back into
 * Value.
 */
using System.Windows.Forms;

namespace FlashLoader.Util.Components
{
    public class ValueLabel : Label 
    {
        public float Value
        {
            get 
			{
				return float.Parse(Text);
			}
            set
            {
                Text = value.ToString(Format);
            }
		}
		
		public string Format { get; set; } = "0.0";
    }
}
