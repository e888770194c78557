using System;

namespace DesignerControls
{
    /// <summary>
    /// A label showing the date on which the card is printed
    /// </summary>
    public class PrintDateControl : LabelControl
    {
        public override string Text
        {
            get { return DateTime.Today.ToShortDateString(); }
            set { base.Text = value; }
        }
    }
}
