namespace DesignerControls
{
    /// <summary>
    /// A control of the card designer
    /// </summary>
    public interface IDesignerControl
    {
        /// <summary>
        /// The control is printed on the card
        /// </summary>
        bool Printable { get; set; }
    }
}
