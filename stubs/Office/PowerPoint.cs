// Stand-in for PowerPoint's object model (Microsoft.Office.Interop.PowerPoint), which no registry
// here serves: an in-memory deck read from a JSON file, with the members the add-in and the host
// stand-in call. Collections are 1-based, paragraphs are joined with '\r' and line breaks are '\v'
// as in PowerPoint. Text is laid out on a grid of CharWidth x LineHeight cells, which gives the
// Bound* boxes and is how the host draws it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
        public DocumentWindow ActiveWindow { get; } = new DocumentWindow();
        /// <summary>
        /// Gives the most recently opened deck, or null when none is open, whereas PowerPoint
        /// returns the presentation in the active window and throws a COMException when there is no
        /// active presentation.
        /// </summary>
        public Presentation ActivePresentation { get { return Presentations.Count > 0 ? Presentations.Items[Presentations.Count - 1] : null; } }

        public Application() { Presentations.Application = this; }
    }

    public class Presentations
    {
        internal Application Application;
        internal List<Presentation> Items = new List<Presentation>();
        public int Count { get { return Items.Count; } }

        /// <summary>Reads a deck: {"slides":[{"shapes":[{"left","top","width","height","paragraphs":[..]} or {"group":[shapes]}]}]}.</summary>
        public Presentation Open(string FileName)
        {
            Presentation p = new Presentation { FullName = Path.GetFullPath(FileName) };
            p.Slides.Window = Application.ActiveWindow;
            var deck = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(File.ReadAllText(FileName));
            foreach (Dictionary<string, object> s in (object[])deck["slides"])
            {
                Slide slide = p.Slides.Add();
                foreach (Dictionary<string, object> sh in (object[])s["shapes"])
                    slide.Shapes.Items.Add(ReadShape(slide, sh));
            }
            Items.Add(p);
            if (p.Slides.Count > 0)
                Application.ActiveWindow.View.Slide = p.Slides[1];
            return p;
        }

        private static Shape ReadShape(Slide slide, Dictionary<string, object> sh)
        {
            Shape shape = new Shape(slide, MsoShapeType.msoTextBox, 0, 0, 0, 0);
            if (sh.ContainsKey("group"))
            {
                shape.Type = MsoShapeType.msoGroup;
                shape.HasTextFrame = MsoTriState.msoFalse;
                foreach (Dictionary<string, object> child in (object[])sh["group"])
                    shape.GroupItems.Items.Add(ReadShape(slide, child));
                return shape;
            }
            shape.Left = Convert.ToSingle(sh["left"]);
            shape.Top = Convert.ToSingle(sh["top"]);
            shape.Width = Convert.ToSingle(sh["width"]);
            shape.Height = Convert.ToSingle(sh["height"]);
            shape.Text = string.Join("\r", Array.ConvertAll((object[])sh["paragraphs"], o => (string)o));
            return shape;
        }
    }

    public class Presentation
    {
        public string FullName { get; set; }
        public Slides Slides { get; } = new Slides();
    }

    public class Slides : IEnumerable<Slide>
    {
        internal DocumentWindow Window;
        internal List<Slide> Items = new List<Slide>();
        public int Count { get { return Items.Count; } }
        /// <summary>
        /// An index outside 1..Count throws ArgumentOutOfRangeException from the list here, and
        /// likewise in the Shapes and GroupShapes indexers, where PowerPoint raises a COMException.
        /// </summary>
        public Slide this[int index] { get { return Items[index - 1]; } }
        internal Slide Add() { Slide s = new Slide(this); Items.Add(s); return s; }
        public IEnumerator<Slide> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Slide
    {
        internal Slides Owner;
        public Shapes Shapes { get; private set; }
        public Tags Tags { get; } = new Tags();
        public int SlideIndex { get { return Owner.Items.IndexOf(this) + 1; } }
        internal Slide(Slides owner) { Owner = owner; Shapes = new Shapes(this); }

        public void Select()
        {
            Owner.Window.View.Slide = this;
            Owner.Window.Selection.Select(PpSelectionType.ppSelectionSlides, null, 0, 0);
        }
    }

    public class Tags
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string this[string Name] { get { string v; return values.TryGetValue(Name, out v) ? v : ""; } }
        public void Add(string Name, string Value) { values[Name] = Value; }
    }

    public class Shapes : IEnumerable<Shape>
    {
        private readonly Slide slide;
        internal List<Shape> Items = new List<Shape>();
        internal Shapes(Slide slide) { this.slide = slide; }
        public int Count { get { return Items.Count; } }
        public Shape this[int index] { get { return Items[index - 1]; } }
        /// <summary>
        /// Type is ignored: every call adds a shape of type msoAutoShape with the given box and
        /// empty text, whereas PowerPoint draws the requested AutoShape.
        /// </summary>
        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            Shape s = new Shape(slide, MsoShapeType.msoAutoShape, Left, Top, Width, Height);
            Items.Add(s);
            return s;
        }
        /// <summary>
        /// Orientation is ignored and the text is always laid out left to right on the grid,
        /// whereas PowerPoint applies the requested orientation.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape s = new Shape(slide, MsoShapeType.msoTextBox, Left, Top, Width, Height);
            Items.Add(s);
            return s;
        }
        public IEnumerator<Shape> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class GroupShapes : IEnumerable<Shape>
    {
        internal List<Shape> Items = new List<Shape>();
        public int Count { get { return Items.Count; } }
        public Shape this[int index] { get { return Items[index - 1]; } }
        public IEnumerator<Shape> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Shape
    {
        public const float CharWidth = 16f, LineHeight = 24f;
        internal string Text = "";
        public Slide Parent { get; private set; }
        public MsoShapeType Type { get; internal set; }
        public MsoTriState HasTextFrame { get; internal set; } = MsoTriState.msoTrue;
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Tags Tags { get; } = new Tags();
        public GroupShapes GroupItems { get; } = new GroupShapes();
        public TextFrame TextFrame { get; private set; }
        public TextEffectFormat TextEffect { get; private set; }
        public FillFormat Fill { get; } = new FillFormat();

        internal Shape(Slide parent, MsoShapeType type, float left, float top, float width, float height)
        {
            Parent = parent; Type = type; Left = left; Top = top; Width = width; Height = height;
            TextFrame = new TextFrame(this);
            TextEffect = new TextEffectFormat(this);
        }

        public void Delete()
        {
            Parent.Shapes.Items.Remove(this);
            Selection sel = Parent.Owner.Window.Selection;
            if (sel.Shape == this)
                sel.Select(PpSelectionType.ppSelectionNone, null, 0, 0);
        }

        public void Select()
        {
            Parent.Owner.Window.View.Slide = Parent;
            Parent.Owner.Window.Selection.Select(PpSelectionType.ppSelectionShapes, this, 0, 0);
        }

        /// <summary>Where character i (0-based) of the text sits on the grid: column and line.</summary>
        public void GridPosition(int index, out int column, out int line)
        {
            int perLine = Math.Max(1, (int)(Width / CharWidth));
            column = 0; line = 0;
            for (int i = 0; i < index && i < Text.Length; i++)
            {
                if (Text[i] == '\r' || Text[i] == '\v' || column + 1 >= perLine) { line++; column = 0; }
                else column++;
            }
        }
    }

    public class FillFormat
    {
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    public class ColorFormat
    {
        /// <summary>0x00BBGGRR, as Office stores colours.</summary>
        public int RGB { get; set; } = 0xFFFFFF;
    }

    public class TextFrame
    {
        private readonly Shape shape;
        internal TextFrame(Shape shape) { this.shape = shape; }
        public TextRange TextRange { get { return new TextRange(shape, 0, -1); } }
    }

    public class TextEffectFormat
    {
        private readonly Shape shape;
        internal TextEffectFormat(Shape shape) { this.shape = shape; }
        public string Text { get { return shape.Text; } set { shape.Text = value; } }
    }

    /// <summary>A run of a shape's text; length -1 runs to the end of the text.</summary>
    public class TextRange
    {
        private readonly Shape shape;
        private readonly int first, length;
        internal TextRange(Shape shape, int first, int length) { this.shape = shape; this.first = first; this.length = length; }

        /// <summary>1-based position of the run in its shape's text, as in PowerPoint.</summary>
        public int Start { get { return first + 1; } }
        public int Length { get { return Math.Max(0, Math.Min(length < 0 ? int.MaxValue : length, shape.Text.Length - first)); } }
        public Shape Parent { get { return shape; } }
        public string Text
        {
            get { return shape.Text.Substring(Math.Min(first, shape.Text.Length), Length); }
            set { shape.Text = shape.Text.Substring(0, first) + value + shape.Text.Substring(first + Length); }
        }
        public TextRange Characters(int Start, int Length) { return new TextRange(shape, first + Start - 1, Length); }

        private float Bound(bool left)
        {
            int column, line;
            shape.GridPosition(first, out column, out line);
            return left ? shape.Left + column * Shape.CharWidth : shape.Top + line * Shape.LineHeight;
        }
        public float BoundLeft { get { return Bound(true); } }
        public float BoundTop { get { return Bound(false); } }
        public float BoundWidth { get { return Math.Max(1, Length) * Shape.CharWidth; } }
        public float BoundHeight { get { return Shape.LineHeight; } }
    }

    public class DocumentWindow
    {
        public Selection Selection { get; } = new Selection();
        public View View { get; } = new View();
    }

    public class View
    {
        public Slide Slide { get; internal set; }
        public void GotoSlide(int Index) { Slide = Slide.Owner[Index]; }
    }

    public class Selection
    {
        internal Shape Shape;
        private int start, length;
        public PpSelectionType Type { get; private set; }
        /// <summary>Raised by Select, which Slide.Select and Shape.Select also go through when they move the view: the host redraws on it.</summary>
        public event EventHandler Changed;

        /// <summary>What the host sets when the user selects: a shape, or text start..start+length of a shape.</summary>
        public void Select(PpSelectionType type, Shape shape, int start, int length)
        {
            Type = type; Shape = shape; this.start = start; this.length = length;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// With nothing selected this throws InvalidOperationException, where PowerPoint raises a
        /// COMException, so a catch for COMException will not see it; the range here also wraps
        /// exactly one shape, while PowerPoint's can hold several.
        /// </summary>
        public ShapeRange ShapeRange { get { if (Shape == null) throw new InvalidOperationException("Nothing appropriate is currently selected."); return new ShapeRange(Shape); } }
        public TextRange TextRange
        {
            get
            {
                if (Shape == null || Shape.HasTextFrame != MsoTriState.msoTrue) throw new InvalidOperationException("Nothing appropriate is currently selected.");
                return Type == PpSelectionType.ppSelectionText ? new TextRange(Shape, start, length) : Shape.TextFrame.TextRange;
            }
        }
        public void Delete()
        {
            if (Type == PpSelectionType.ppSelectionText) TextRange.Text = "";
            else if (Shape != null) Shape.Delete();
        }
    }

    public class ShapeRange
    {
        private readonly Shape shape;
        internal ShapeRange(Shape shape) { this.shape = shape; }
        public MsoShapeType Type { get { return shape.Type; } }
        public float Top { get { return shape.Top; } }
        public float Left { get { return shape.Left; } }
        public MsoTriState HasTextFrame { get { return shape.HasTextFrame; } }
    }
}
