namespace DesignerControls
{
    /// <summary>
    /// Back side of the card
    /// </summary>
    public class BackWorkPanel : BaseWorkPanel
    {
    }
}
