using System.Drawing;

/// <summary>
/// Styles for gradient images. An undefined value gives a black image.
/// </summary>
public enum ButtonStyle
{
    Default,
    BlueFull,
    BlueOnly
}

public sealed partial class TaskbarImageHelper
{
    public sealed partial class ColorBlock
    {
        public Color GetColor() => this.color;
        public Point GetLocation() => this.location;
        public Size GetSize() => this.size;
    }
}
