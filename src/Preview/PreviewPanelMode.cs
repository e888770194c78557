/*
 * Defines three preview panel modes: front, back, or both.
 */
namespace CardPrinter.Preview
{
    public enum PreviewPanelMode
    {
        ShowFront,
        ShowBack,
        ShowBoth
    }
}
