using System.Drawing;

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
        public Color rl() => this.color;
        public Point xk() => this.location;
        public Size xj() => this.size;
    }
}
