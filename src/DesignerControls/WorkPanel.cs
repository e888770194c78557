namespace DesignerControls
{
    /// <summary>
    /// Front side of the card
    /// </summary>
    public class WorkPanel : BaseWorkPanel
    {
    }
}
