/*
 * Renders a card's front and back designer panels onto one Graphics surface, either a print page
 * or a caller-supplied preview surface. A caller constructs the manager, hands it the two panels
 * with AddFrontControl and AddBackControl, then calls GenerateFrontSide or GenerateBackSide, both
 * of which pass the stored panel and zoom to DrawPanel. IsBackSideHasePrintControls also reads the
 * stored back panel, so AddBackControl has to run before it is read, or it throws a
 * NullReferenceException.
 */
using System.Drawing;
using DesignerControls;
using System.Drawing.Printing;
using System.Windows.Forms;
using Common;
using Common.MagneticStrip;
using ZalvaZo.Common;

namespace CardPrinter
{
    /// <summary>
    /// Класс - генератор печати карточки
    /// </summary>
    public partial class CardPrinterManager
    {
        /// <summary>
        /// Shared drawing surface used for both sides; every constructor sets it.
        /// </summary>
        Graphics g = null;
        /// <summary>
        /// Stays null when the manager is built from a bare Graphics object rather than from a
        /// print event.
        /// </summary>
        PrintPageEventArgs pArgs = null;
        BaseWorkPanel frontControl;
        BaseWorkPanel backControl;

        public bool IsOptimized { get; set; }
        //ORIENTATION OF PREVIEW PANEL(FRONT/BACK)
        public Enums.OrientationTypes PreviewOrientation { get; set; }

        //CONSTRUCTOR
        public CardPrinterManager(PrintPageEventArgs printPageEventArgs)
        {
            // Orientation follows the page settings: a landscape page gives Horizontal, a portrait
            // page gives Vertical.
            g = printPageEventArgs.Graphics;
            pArgs = printPageEventArgs;
            //DETERMINE THE ORIENTATTION OF PRINTED PREVIEW PANEL(FRONT/BACK)
            PreviewOrientation = pArgs.PageSettings.Landscape ? Enums.OrientationTypes.Horizontal : Enums.OrientationTypes.Vertical;
        }

        /// <summary>
        /// Builds a manager for any Graphics surface, with the orientation chosen by the caller
        /// because there are no page settings to derive it from.
        /// </summary>
        public CardPrinterManager(Graphics g, Common.Enums.OrientationTypes controlOrientation)
        {
            this.g = g;
            this.PreviewOrientation = controlOrientation;
            pArgs = null;
            this.ForcePrintMagneticStripe = false;
        }

        /// <summary>
        ///  Печатать магнитную дорожку, не смотря не её корректность (обязательная дорожка) 
        /// </summary>
        public bool ForcePrintMagneticStripe { get; set; }

        /// <summary>
        /// Выдается передняя панель
        /// </summary>
        /// <param name="control"></param>
        public void AddFrontControl(BaseWorkPanel control)
        {
            // Overwrites any panel stored earlier and does not check for null.
            this.frontControl = control;
        }
        /// <summary>
        /// Выдается задняя панель
        /// </summary>
        /// <param name="control"></param>
        public void AddBackControl(BaseWorkPanel control)
        {
            this.backControl = control;
        }

        /// <summary>
        /// Отрисовка передней панели, для превью и печати
        /// </summary>
        /// <param name="zoom"></param>
        public void GenerateFrontSide(float zoom)
        {
            // DrawPanel's boolean result is discarded here, while GenerateBackSide passes it back
            // to its caller.
            DrawPanel(frontControl, zoom);
        }
        /// <summary>
        /// Отрисовка задней панели, для превью и печати
        /// </summary>
        /// <param name="zoom"></param>
        public bool GenerateBackSide(float zoom)
        {
            return DrawPanel(backControl, zoom);
        }

        /// <summary>
        /// Имеет ли задняя сторона печатные объекты
        /// </summary>
        /// <returns></returns>
        public bool IsBackSideHasePrintControls
        {
            // Returns true as soon as it finds printable content on the back panel, and false when
            // nothing printable is found.
            get
            {
                bool answer = false;
                // A background image alone makes the back side count as printable, whatever its
                // child controls are.
                if (backControl.BackgroundImage != null)
                    return true;
                // Only the panel's direct children are examined, so controls nested inside child
                // containers are never seen.
                foreach (Control control in backControl.Controls)
                {
                    // Types are matched exactly with GetType, so a subclass of any listed type is
                    // skipped even if it is printable; a control that matches is cast to
                    // IDesignerControl to read its Printable flag.
                    if (control.GetType() == typeof(LabelControl))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    if (control.GetType() == typeof(ImageControl))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    if (control.GetType() == typeof(BevelLine))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    if (control.GetType() == typeof(PrintDateControl))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }

                    // Штрих-коды
                    if (control.GetType() == typeof(BarCodeControl))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    // Штрих-коды
                    if (control.GetType() == typeof(QRBarCodeControl))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    // Штрих-коды
                    if (control.GetType() == typeof(PDF417BarCodeControl))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }

                    if (control.GetType() == typeof(Round))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    if (control.GetType() == typeof(GeometricRectangle))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                    if (control.GetType() == typeof(Ellips))
                    {
                        if (((IDesignerControl)control).Printable)
                        {
                            answer = true;
                            return answer;
                        }
                    }
                }

                // Reached when there is no background image and no listed control is printable.
                // For example, a back panel with no image that holds only a LabelControl with
                // Printable false returns false, and so does an empty panel.
                return answer;
            }
        }
    }
}
