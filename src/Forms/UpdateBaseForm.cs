/*
 * Runs the whole update from a host form that is never visible. The constructor hides the form,
 * and its Load handler does the work: it checks connectivity, may ask the user to confirm, runs
 * the update through UpdateUtil, and reports the result in modal dialogs shown by ShowModalPopup.
 * The notification icon is disabled first and enabled again only when the user cancels. Every
 * path, including an exception, ends in the finally block, which disables the update trigger,
 * copies the log, deletes the temporary download folder and terminates the process.
 */
using System;
using System.Windows.Forms;
using Torritix.Services.PHome.AutoUpdate.Classes;
using Torritix.Services.PHome.DataProvider;
using Torritix.Services.PHome.Log;
using System.Diagnostics;
using Torritix.Services.PHome.Setting;

namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    /// <summary>
    /// This class has the implementation for Update Base Form.
    /// </summary>
    public partial class UpdateBaseForm : Form
    {
        Logger log = Logger.GetInstance();

        /// <summary>
        /// Controls the error dialog in the catch block. It starts as true, so an exception is
        /// shown to the user as well as logged.
        /// </summary>
        bool _showPopup = true;

        /// <summary>
        /// Constructor for Update Base Form.
        /// </summary>
        public UpdateBaseForm()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            Hide();
            // Setting Opacity to 0 alongside Hide keeps the form invisible even when
            // Application.Run shows it. The form serves only as the owner of the dialogs.
            Opacity = 0;
        }

        /// <summary>
        /// Load event of Update Base Form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateBaseForm_Load(object sender, EventArgs e)
        {
            bool continueUpdate = true;

            DataProvider.DataProvider dataProvider = new DataProvider.DataProvider();

            try
            {
                //To disable notification Icon
                dataProvider.DisableNotificationIcon();

                log.LogEvent(typeof(UpdateBaseForm).Name, LogLevel.Info, "Checking Internet Connectivitity.....");

                // The proxy check runs only if the direct check fails. If both fail, the thrown
                // message ErrorProxy becomes the error type passed to ErrorDialogForm in the catch
                // block.
                if (!dataProvider.CheckDirectInternetConnectivity())
                {
                    log.LogEvent(GetType().Name, LogLevel.Info, "Direct Connectivity Failed.. Testing Connectivity with Proxy");

                    if (!dataProvider.CheckInternetConnectivityWithProxy())
                    {
                        log.LogEvent(GetType().Name, LogLevel.Error, "Test Connectivity with Proxy failed.. Exiting Update Exe");
                        throw new Exception("ErrorProxy");
                    }
                }


                bool isUpgradeIdentified = UpdateUtil.IsUpgradeIdentified();
                bool enableStatus=dataProvider.GetAutoupdateEnableStatus();

                // The user is asked only when an upgrade is identified and the auto-update enable
                // status is false. Because ShowModalPopup returns OK when it cannot show the
                // dialog, only an explicit Cancel stops the update.
                if (isUpgradeIdentified && !enableStatus)
                {
                    //Show Confirmation pop up before upgrading.
                    if (ShowModalPopup(new ConfirmationForm()) == DialogResult.Cancel)
                    {
                        continueUpdate = false;
                    }
                }

                if (continueUpdate)
                {
                    //Execute AutoUpdate Business Logic.
                    bool status = UpdateUtil.ExecuteUpdate();

                    // A false return shows the generic ErrorUnknown dialog. A true return with a
                    // non-blank ErrorType shows that error type instead.
                    if (!status)
                    {
                        log.LogEvent(typeof(UpdateBaseForm).Name, LogLevel.Info, "ExecuteUpdate() returned False");
                        log.LogEvent(GetType().Name, LogLevel.Error, "Some error occurred in UpdateExe. Exiting Update Exe");
                        ShowModalPopup(new ErrorDialogForm("ErrorUnknown"));
                    }
                    else
                    {

                        if (!string.IsNullOrEmpty(UpdateUtil.ErrorType.Trim()))
                        {
                            log.LogEvent(typeof(UpdateBaseForm).Name, LogLevel.Info, "UpdateUtil.ErrorType = " + UpdateUtil.ErrorType);
                            log.LogEvent(GetType().Name, LogLevel.Error, "Some error occurred in UpdateExe. Exiting Update Exe");
                            ShowModalPopup(new ErrorDialogForm(UpdateUtil.ErrorType));
                        }
                        else
                        {
                            log.LogEvent(typeof(UpdateBaseForm).Name, LogLevel.Info, "ExecuteUpdate() returned True");

                            //If UpdateUtil.ErrorType is empty then Display Success Pop-up
                            if (isUpgradeIdentified && !enableStatus)
                            {
                                ShowModalPopup(new SuccessDialogForm());
                            }
                            log.LogEvent(GetType().Name, LogLevel.Info, "Update Exe Successfully executed");

                        }
                    }

                    //do it always
                    if (UpdateUtil.PersistDiagnosticQueue)
                    {
                        // Runs after every attempted update, whatever the outcome, whenever
                        // UpdateUtil requests it.
                        log.LogEvent(GetType().Name, LogLevel.Info, "Calling APIS  to persist Diagnostic Queue");
                        dataProvider.ExecutePendingDiagnostics();
                        dataProvider.TriggerDeviceValidation();
                    }
                }
                else
                {
                    //Enable notification Icon
                    dataProvider.EnableNotificationIcon();
                }
            }
            catch (Exception ex)
            {
                //update collection status in case of any exception
                if (string.IsNullOrEmpty(Settings.GetInstance().DSETVersion))
                {
                    // DSET and LASSO are checked independently. Each one whose version setting is
                    // empty gets collection status 1.
                    dataProvider.SetCollectionStatus("DSET", 1);
                }

                if (string.IsNullOrEmpty(Settings.GetInstance().LassoVersion))
                {
                    dataProvider.SetCollectionStatus("LASSO", 1);
                }

                log.LogEvent(GetType().Name, LogLevel.Error, "Exception in Update EXe. : " + ex.Message);

                if (_showPopup)
                {
                    ShowModalPopup(new ErrorDialogForm(ex.Message));
                }
            }
            finally
            {
                // Disable the AutoUpdate trigger.
                dataProvider.DisableAutoUpdateTrigger();

                log.LogEvent(GetType().Name, LogLevel.Error, "Exiting Update Exe");
                log.LogEvent(GetType().Name, LogLevel.Info, "Copying AutoUpdate log from temp to SupportAssist log folder.");

                UpdateUtil.CopyLogFiletoBaseLocation();
                UpdateUtil.DeleteTempDownloadFolder();

                // Kill terminates the process at once, so control never returns from this handler.
                Close();
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// This function is used to display model popup.
        /// </summary>
        /// <param name="dialogForm">dialogForm</param>
        /// <returns>DialogResult</returns>
        private DialogResult ShowModalPopup(Form dialogForm)
        {
            // A null form or a dialog that throws therefore yields OK.
            DialogResult dialogResult = DialogResult.OK;
            try
            {

                if (dialogForm != null)
                {
                    dialogForm.Focus();
                    dialogForm.BringToFront();
                    // Only when needed: under Mono, setting it on a form whose handle exists
                    // (the dialogs measure their texts) shows the form, and ShowDialog then throws.
                    if (!dialogForm.TopLevel)
                    {
                        dialogForm.TopLevel = true;
                    }
                    // The call blocks this handler until the dialog closes, which keeps the update
                    // steps in order.
                    dialogResult = dialogForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                log.LogEvent(GetType().Name, LogLevel.Error, "Exception in ShowModalPopup() : " + ex.Message);
            }

            return dialogResult;
        }
    }
}
