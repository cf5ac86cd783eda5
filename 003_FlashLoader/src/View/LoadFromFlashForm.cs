/*
 * Dialog that reads application names from the device through accessObject, lets the user pick
 * one, and on confirm writes it as the target application name. Loading the form starts an
 * asynchronous fetch that fills the combo box. Committing a non-empty selection copies it to the
 * read-only text box, sets FlashState to Ready and enables the load button. accessObject must be
 * assigned before the form loads; if it is null, every read attempt throws and the list ends up
 * empty.
 */
using Selrelix.SOLLALIO.OrbConnector;

namespace FlashLoader.View
{
    public partial class LoadFromFlashForm : Form
    {
        public string SelectedApplication { get; private set; }
        IList<string> appEntries;
        public AccessObjectStub accessObject { get; set; }
        public ExtFlashState FlashState { get; private set; }
        private const int retries = 3;

        public LoadFromFlashForm()
        {
            InitializeComponent();
            SelectedApplication = string.Empty;
            appEntries = new List<string>(); 
            SelectedAppComboBox.SelectionChangeCommitted += AppNameToLabel;
            // Any close other than through the load button reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;
        }

        private void LoadFromFlashForm_Load(object sender, EventArgs e)
        {
            RefreshComboBox();
        }

        /// <summary>
        /// Refresh the combo box items.
        /// </summary>
        private async void RefreshComboBox()
        {
            SelectedApplication = string.Empty;
            SelectedAppComboBox.Text = @"Waiting...";
            // A failed fetch returns null, which becomes an empty list, so the combo box shows "No
            // Application Found".
            appEntries = await RequestFilenamesFromFlash() ?? new List<string>();
            SelectedAppComboBox.BeginUpdate();
            SelectedAppComboBox.Items.Clear();
            foreach (string entry in appEntries)
            { 
                SelectedAppComboBox.Items.Add(entry);
            }

            SelectedAppComboBox.Text = appEntries.Any() ? @"Select Application..." : @"No Application Found";
            SelectedAppComboBox.EndUpdate();

            // After a refresh the selection is cleared and the state is Idle, so a load click is
            // ignored until a new selection is committed.
            FlashState = ExtFlashState.Idle;
        }

        private void AppNameToLabel(object? sender, EventArgs e)
        {
            SelectedApplication = SelectedAppComboBox.SelectedItem as string ?? string.Empty;
            // A null or non-string selected item gives an empty name, which leaves FlashState
            // unchanged.
            if (!SelectedApplication.Equals(string.Empty))
            {
                SetStateToReady();
            }
            AppSelectedTextBox.Text = SelectedApplication;
        }

        private async void LoadToDeviceButton_Click(object sender, EventArgs e)
        {
            // Load only goes ahead after AppNameToLabel has set Ready for a non-empty selection.
            if (FlashState != ExtFlashState.Ready)
            {
                return;
            }

            // The target name is written before OK is set, so a caller that sees OK knows the
            // device already holds the chosen name.
            accessObject.StdApplications.TargetApplicationName = SelectedApplication; 
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FlashCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel; 
            // A later load click is ignored until the user commits a selection again.
            FlashState = ExtFlashState.Idle;
        }

        private async Task<IList<string>?> RequestFilenamesFromFlash()
        {
            // Makes at most three attempts, waiting one second after each failure, so a complete
            // failure takes about three seconds before null is returned.
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    var appCount = accessObject.StdApplications.getNumOfApplications();
                    IList<string> result = new List<string>();
                    // If any name read throws, the partial list is dropped and the next attempt
                    // starts again from the count.
                    for (byte index = 0; index < appCount; index++)
                    {
                        result.Add(accessObject.StdApplications.getApplicationName(index));
                    }
                    return result;
                }
                catch (Exception)
                {
                    await Task.Delay(1000); 
                }
            }

            // Failed to request data.
            return null;
        }

        private void SetStateToReady()
        {
            LoadToDeviceButton.Enabled = true;
            FlashState = ExtFlashState.Ready;
        }
    }
}
