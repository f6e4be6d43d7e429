// Stand-in for the configurator SDK's prerequisite controls (see Interfaces.cs).
using System;
using System.Drawing;
using System.Windows.Forms;
using MeltaTor.Shared.Delegates;
using MeltaTor.Shared.Enums;

namespace MeltaTor.Shared.Controls
{
    public enum ContentModePreReq
    {
        Normal,
        Control
    }

    public enum PreReqIconType
    {
        Normal,
        Warning
    }

    /// <summary>
    /// The panel a page's prerequisite checks stand in, one under another.
    /// </summary>
    public class PreRequisitesPanel : FlowLayoutPanel
    {
        public PreRequisitesPanel()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        public PreRequisite[] PreReqs { get; set; }
    }

    /// <summary>
    /// One prerequisite check: its name, description, state and action button.
    /// </summary>
    public class PreRequisite : UserControl
    {
        private readonly Label _name = new Label { AutoSize = true, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label _state = new Label { AutoSize = true };
        private readonly Label _description = new Label { AutoSize = true, MaximumSize = new Size(390, 0) };
        private readonly Button _action = new Button { Name = "actionButton", AutoSize = true };
        private bool _actionVisible = true;
        private bool _warning;

        public PreRequisite()
        {
            AutoSize = true;
            var layout = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            layout.Controls.AddRange(new Control[] { _name, _state, _description, _action });
            Controls.Add(layout);
            _action.Click += (sender, e) =>
            {
                if (ActionClickedEvent != null)
                {
                    ActionClickedEvent();
                }
            };
        }

        public event Proc ActionClickedEvent;

        public string PreName { get; set; }
        public string PreDesc { get; set; }
        public string ActionCaption { get; set; }
        public string AlternativeActionCaption { get; set; }
        public bool AlternativeActionView { get; set; }
        public ActionButtonImagesEnum ActionImage { get; set; }
        public ContentModePreReq ContentMode { get; set; }
        public PreReqIconType IconType { get; set; }
        public bool IconTypeStop { get; set; }
        public bool Active { get; set; }
        public bool NotActive { get; set; }
        public bool NotWarning { get; set; }
        public PreRequisitesPanel PreRequisites { get; set; }

        public bool ActionVisible
        {
            get { return _actionVisible; }
            set
            {
                _actionVisible = value;
                UpdateView();
            }
        }

        public bool ActionNotVisible
        {
            get { return !_actionVisible; }
            set { ActionVisible = !value; }
        }

        public bool Warning
        {
            get { return _warning; }
            set
            {
                _warning = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Shows the texts and state as they are set now.
        /// </summary>
        public void UpdateView()
        {
            _name.Text = PreName;
            _description.Text = PreDesc;
            _state.Text = _warning ? "Not installed" : "Installed";
            _action.Text = ActionCaption;
            _action.Visible = _actionVisible;
        }
    }
}
