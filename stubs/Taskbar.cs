// Stand-in for Microsoft.WindowsAPICodePack.Taskbar, which is not served here and needs the
// Windows shell. It keeps the last values it was given instead of drawing on a taskbar.
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress = 0,
        Indeterminate = 1,
        Normal = 2,
        Error = 4,
        Paused = 8
    }

    public sealed class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        public int CurrentValue { get; private set; }
        public int MaximumValue { get; private set; }
        public TaskbarProgressBarState State { get; private set; }
        public Icon OverlayIcon { get; private set; }
        public string OverlayText { get; private set; }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            this.CurrentValue = currentValue;
            this.MaximumValue = maximumValue;
        }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            this.State = state;
        }

        public void SetOverlayIcon(Icon icon, string accessibilityText)
        {
            this.OverlayIcon = icon;
            this.OverlayText = accessibilityText;
        }
    }
}
