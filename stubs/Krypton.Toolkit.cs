/*
 * Stand-in for ComponentFactory.Krypton.Toolkit, the themed control library, which no package
 * registry serves. Each control is the plain WinForms control underneath, with only the members
 * the program's designers and forms use; Values, StateCommon and the palette map onto the plain
 * control's text, image, font and system colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Themed Krypton controls reduced to plain WinForms controls: the Values and StateCommon
    /// wrappers read and write the wrapped control's own Text, Image and Font, while the style
    /// settings are only stored.
    /// </summary>
    public enum PaletteBackStyle { PanelClient, InputControlStandalone }
    public enum PaletteState { Normal }
    public enum VisualOrientation { Top, Bottom, Left, Right }
    public enum SeparatorStyle { LowProfile, HighProfile }
    public enum DataGridViewStyle { List, Sheet, Custom, Mixed }
    public enum GridStyle { List, Sheet, Custom }

    public interface IPalette
    {
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);
    }

    /// <summary>The system colours stand in for the themed palette.</summary>
    class SystemPalette : IPalette
    {
        public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
        {
            return style == PaletteBackStyle.InputControlStandalone ? SystemColors.Window : SystemColors.Control;
        }
    }

    public class KryptonManager : Component
    {
        static readonly IPalette palette = new SystemPalette();
        public KryptonManager(IContainer container) { container.Add(this); }
        public static IPalette CurrentGlobalPalette { get { return palette; } }
    }

    /// <summary>
    /// Holds no check buttons in this stub, whereas a Krypton check set keeps one of its check
    /// buttons checked at a time.
    /// </summary>
    public class KryptonCheckSet : Component
    {
        public KryptonCheckSet(IContainer container) { container.Add(this); }
    }

    public class KryptonForm : Form { }

    /// <summary>StateCommon.*.ShortText: the font of the control that shows the text.</summary>
    public class PaletteShortText
    {
        readonly Control target;
        public PaletteShortText(Control target) { this.target = target; }
        public Font Font { get { return target.Font; } set { target.Font = value; } }
    }

    public class PaletteContent
    {
        public PaletteContent(Control target) { ShortText = new PaletteShortText(target); }
        public PaletteShortText ShortText { get; private set; }
    }

    public class PaletteHeader
    {
        public PaletteHeader(Control target) { Content = new PaletteContent(target); }
        public PaletteContent Content { get; private set; }
    }

    public class PaletteStateValues
    {
        public PaletteStateValues(Control target)
        {
            ShortText = new PaletteShortText(target);
            Content = new PaletteContent(target);
            HeaderPrimary = new PaletteHeader(target);
        }
        public PaletteShortText ShortText { get; private set; }
        public PaletteContent Content { get; private set; }
        public PaletteHeader HeaderPrimary { get; private set; }
        /// <summary>
        /// Stored only: nothing reads it, whereas Krypton draws the background in this style.
        /// </summary>
        public PaletteBackStyle BackStyle { get; set; }
    }

    public class ButtonImageStates
    {
        public Image ImageCheckedNormal { get; set; }
        public Image ImageCheckedPressed { get; set; }
        public Image ImageCheckedTracking { get; set; }
    }

    /// <summary>Values.Text and Values.Image are the control's own Text and Image.</summary>
    public class ContentValues
    {
        readonly Control target;
        public ContentValues(Control target) { this.target = target; ImageStates = new ButtonImageStates(); }
        public string Text { get { return target.Text; } set { target.Text = value; } }
        /// <summary>
        /// Kept but never shown, unlike Krypton, which draws the extra text beside the main text.
        /// </summary>
        public string ExtraText { get; set; }
        public ButtonImageStates ImageStates { get; private set; }
        public Image Image
        {
            get { return (target as ButtonBase)?.Image ?? (target as Label)?.Image; }
            set
            {
                if (target is ButtonBase b) { b.Image = value; b.TextImageRelation = TextImageRelation.ImageBeforeText; }
                else if (target is Label l) l.Image = value;
            }
        }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonLabel : Label, ISupportInitialize
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this);
            StateCommon = new PaletteStateValues(this);
        }
        public ContentValues Values { get; private set; }
        public PaletteStateValues StateCommon { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonButton : Button, ISupportInitialize
    {
        public KryptonButton()
        {
            Values = new ContentValues(this);
            StateCommon = new PaletteStateValues(this);
        }
        public ContentValues Values { get; private set; }
        public PaletteStateValues StateCommon { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonCheckBox : CheckBox, ISupportInitialize
    {
        public KryptonCheckBox() { Values = new ContentValues(this); }
        public ContentValues Values { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DataGridViewStyles
    {
        public DataGridViewStyle Style { get; set; }
        public GridStyle StyleDataCells { get; set; }
        public GridStyle StyleRow { get; set; }
    }

    public class KryptonDataGridView : DataGridView
    {
        public KryptonDataGridView()
        {
            GridStyles = new DataGridViewStyles();
            StateCommon = new PaletteStateValues(this);
        }
        /// <summary>
        /// Stored only: the grid keeps its WinForms look, whereas Krypton restyles its cells and
        /// rows by these settings.
        /// </summary>
        public DataGridViewStyles GridStyles { get; private set; }
        public PaletteStateValues StateCommon { get; private set; }
    }

    /// <summary>
    /// Panel1 and Panel2 are Krypton panels filling the split container's own panels, so the
    /// designers can cast them to ISupportInitialize.
    /// </summary>
    public class KryptonSplitContainer : SplitContainer
    {
        public KryptonSplitContainer()
        {
            Panel1 = new KryptonPanel { Dock = DockStyle.Fill };
            Panel2 = new KryptonPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }
        public new KryptonPanel Panel1 { get; private set; }
        public new KryptonPanel Panel2 { get; private set; }
        /// <summary>
        /// Stored only: the splitter is drawn the WinForms way whatever style is set.
        /// </summary>
        public SeparatorStyle SeparatorStyle { get; set; }
    }

    public class HeaderValues
    {
        readonly Label header;
        public HeaderValues(Label header) { this.header = header; }
        public string Heading { get { return header.Text; } set { header.Text = value; } }
        public string Description { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>
    /// A primary header above the Panel that holds the content; with the header on the right the
    /// group is collapsed to the header alone. The secondary header is not drawn. The group places
    /// both itself whenever its size changes, as the designers set sizes with layout suspended.
    /// </summary>
    public class KryptonHeaderGroup : Control, ISupportInitialize
    {
        readonly Label header;
        VisualOrientation headerPosition;

        public KryptonHeaderGroup()
        {
            header = new Label { BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
            Panel = new KryptonPanel();
            Controls.Add(Panel);
            Controls.Add(header);
            ValuesPrimary = new HeaderValues(header);
            ValuesSecondary = new HeaderValues(new Label());
            StateCommon = new PaletteStateValues(header);
        }
        public KryptonPanel Panel { get; private set; }
        public HeaderValues ValuesPrimary { get; private set; }
        public HeaderValues ValuesSecondary { get; private set; }
        public PaletteStateValues StateCommon { get; private set; }
        public bool HeaderVisibleSecondary { get; set; }
        public VisualOrientation HeaderPositionPrimary
        {
            get { return headerPosition; }
            set
            {
                headerPosition = value;
                arrange();
            }
        }

        int headerHeight { get { return header.PreferredHeight + 6; } }

        void arrange()
        {
            bool expanded = headerPosition == VisualOrientation.Top;
            header.Bounds = new Rectangle(0, 0, Width, expanded ? headerHeight : Height);
            Panel.Bounds = new Rectangle(0, headerHeight, Width, Math.Max(0, Height - headerHeight));
            Panel.Visible = expanded;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            arrange();
        }

        /// <summary>The header's height, which is the width of the group when collapsed.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Width, headerHeight);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
