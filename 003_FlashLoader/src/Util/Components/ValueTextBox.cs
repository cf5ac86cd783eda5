/*
 * A text box holding a float shown in Format. It raises Validated only after the user has edited
 * it, and turns Enter into Tab. Reading Value parses Text, so non-numeric text throws.
 */
using System;
using System.Windows.Forms;

namespace FlashLoader.Util.Components
{
    public class ValueTextBox : TextBox 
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

        private bool _contentChanged;

        public ValueTextBox() {
            Text = "0";
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Text set while the box has no focus, such as the constructor's "0" or a Value
            // assigned from code, neither marks the content changed nor raises TextChanged.
            if(!Focused) {
                return;
            }

            _contentChanged = true;

            base.OnTextChanged(e);
        }
        protected override void OnValidated(EventArgs e)
        {
            if (!_contentChanged) {
                return;
            }

            base.OnValidated(e);

            _contentChanged = false;
        }

        protected override bool ProcessCmdKey(ref Message message, Keys p_oKeys)
        {
            // Enter arriving as message 0x100 is replaced by a Tab keystroke, which moves focus
            // on, and the key is reported as handled.
            if (message.Msg == 0x100 && p_oKeys == Keys.Enter)
            {
                SendKeys.Send("\t");
                return true;
            }
            return base.ProcessCmdKey(ref message, p_oKeys);
        }
    }
}
