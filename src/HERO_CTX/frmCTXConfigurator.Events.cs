/*
 * Event handlers and helpers for the CTX machine configurator form, covering three areas: machine
 * settings, the program list with per-program associations, and a single exclusion rule. Settings
 * move between the form's controls, the driver's settings object and the PLC, and the connection
 * is opened and closed around each transfer. Program and association edits sit in the controls
 * until the selection moves; the record named by _PreviousProgramIndex and
 * _PreviousAssociationIndex is written back first and the next one is loaded after. The _Loading*
 * flags stop change handlers from marking data dirty while controls are filled by code. The
 * _NeedToSaveSettings and _NeedToSaveProgramList flags record unsaved edits. Helpers rethrow their
 * exceptions, and the click and change handlers show them with Utilities.ShowErrorMessage.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using HERO_Utilities;
using HERO_CTXTranslations;

namespace HERO_CTX
{
    /// <summary>
    /// Configurator of CTX machine
    /// </summary>
    public partial class frmCTXConfigurator : BaseFormGradient
    {
        #region Private methods

        /// <summary>
        /// Salva l'associazione precedente
        /// </summary>
        private void SavePreviousAssociation()
        {
            try
            {
                // Writes back only when the detail tab and association group are enabled and both
                // indices point to an existing program and association; an index left out of range
                // after a removal fails this check, and nothing is written.
                if (tabProgramDetail.Enabled && grAssociation.Enabled &&
                    _PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count &&
                    _PreviousAssociationIndex >= 0 && _PreviousAssociationIndex < _Drv.ProgramList[_PreviousProgramIndex].AssociationList.Count)
                {
                    CTXProgramAssociation ass = _Drv.ProgramList[_PreviousProgramIndex].AssociationList[_PreviousAssociationIndex];

                    // The combo boxes are read through Text, so a value typed by hand is stored as
                    // well as one picked from the items.
                    ass.Code        = this.txtACode.Text;
                    ass.BaseCode    = this.cboABaseCode.Text;
                    ass.Selection1  = this.cboASelection1.Text;
                    ass.Selection2  = this.cboASelection2.Text;
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Carica i dati delle esclusioni attuali
        /// </summary>
        private void LoadExclusions()
        {
            try
            {
                // While this flag is set, utExcludeCapacityRange_NumberChanged does not mark the
                // list dirty and SaveExclusions does nothing, so filling the box here neither
                // flags changes nor rebuilds the list.
                _LoadingExclusions = true;

                if (_Drv.ProgramList.ExcludedAssociationList.Count > 0)
                {
                    // Only the first excluded association is read; its capacity MaxValue is shown
                    // when the range is defined, otherwise 0.
                    if (_Drv.ProgramList.ExcludedAssociationList[0].CanCapacityRange.IsDefined)
                        utExcludeCapacityRange.Number = _Drv.ProgramList.ExcludedAssociationList[0].CanCapacityRange.MaxValue;
                    else
                        utExcludeCapacityRange.Number = 0;
                }
                else
                {
                    utExcludeCapacityRange.Number = 0;
                }
            }
            catch (Exception exc) { throw exc; }

            // Clearing the flag turns saving and dirty marking back on for user edits.
            _LoadingExclusions = false;
        }

        /// <summary>
        /// Salva i dati delle esclusioni attuali
        /// </summary>
        private void SaveExclusions()
        {
            try
            {
                // Skipped during LoadExclusions, because setting Number there could otherwise
                // clear the list it is being read from.
                if (!_LoadingExclusions)
                {
                    // The list is rebuilt every time, so it holds zero or one association. For
                    // example, 250 gives one association with MaxValue 250, and 0 gives an empty
                    // list, which LoadExclusions later shows as 0.
                    _Drv.ProgramList.ExcludedAssociationList.Clear();

                    if (utExcludeCapacityRange.Number > 0)
                    {
                        CTXProgramAssociation ass = new CTXProgramAssociation();
                        ass.CanCapacityRange.MaxValue = utExcludeCapacityRange.Number;
                        _Drv.ProgramList.ExcludedAssociationList.Add(ass);
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Attiva la connessione con il driver e mostra un messaggio se la connessione
        /// non è stata attivata
        /// </summary>
        /// <returns></returns>
        private bool ConnectDrv()
        {
            try
            {
                bool _OpenConnection = true;
                // Opens a connection when the form owns the driver, or when an external driver is
                // Disconnected; an external driver that is already connected is used as it is, and
                // true is returned.
                if (!_ExternalDrv || _Drv.CTXDriver.Mode == E_CTXMode.Disconnected)
                {
                    _OpenConnection = _Drv.OpenConnectionWithSettings();
                    // The warning text is looked up by key with an English fallback, and the
                    // caller gets false so it skips the transfer.
                    if (!_OpenConnection)
                        MessageBox.Show(CTXTranslations.GetString("UnableConnectDevice", "Unable to connect with device"), CTXTranslations.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return _OpenConnection;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Disattiva la connessione con il driver se era stata precedentemente 
        /// attivata internamente
        /// </summary>
        private void DisconnectDrv()
        {
            try
            {
                // Only a driver the form owns is closed, so an external driver that ConnectDrv
                // opened because it was Disconnected stays open afterwards.
                if (!_ExternalDrv)
                    _Drv.CloseConnection();
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Scarica le impostazioni
        /// </summary>
        private void DownloadSettings()
        {
            try
            {
                if (ConnectDrv())
                {
                    // Sends the settings object as it stands; the control values reach it only
                    // through SaveSettingsOnClass, which btnSaveSettings_Click calls first.
                    _Drv.CTXDriver.Settings.WriteSettingsOnPLC();
                    DisconnectDrv();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Carica le impostazioni
        /// </summary>
        private void UpLoadSettings()
        {
            try
            {
                if (ConnectDrv())
                {
                    // Reads into the settings object, closes the connection, then refreshes the
                    // controls from that object. Nothing happens when the connection cannot be
                    // opened.
                    _Drv.CTXDriver.Settings.GetSettingsFromPLC();
                    DisconnectDrv();
                    LoadSettingsFromClass();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Mostra la parte per l'esclusione
        /// </summary>
        /// <param name="pExclusionVisible"></param>
        private void ManageExclusionVisible(bool pExclusionVisible)
        {
            try
            {
                // Acts only when the state actually changes. For example,
                // dgProgramLst_SelectionChanged calls this with false on every selection change,
                // but exclusions are saved only when the panel was really open.
                if (_ExclusionsShown != pExclusionVisible)
                {
                    grExclusions.Visible = pExclusionVisible;

                    if (pExclusionVisible)
                    {
                        // The panel takes the tab's size, position and anchoring so that it covers
                        // the same area while the tab is hidden.
                        grExclusions.Size = tabProgramDetail.Size;
                        grExclusions.Location = tabProgramDetail.Location;
                        grExclusions.Anchor = tabProgramDetail.Anchor;
                    }
                    else
                    {
                        grExclusions.Anchor = AnchorStyles.None;
                    }

                    tabProgramDetail.Visible = !pExclusionVisible;

                    if (pExclusionVisible)
                    {
                        // Fields are filled first, then the program selection is cleared, because
                        // the exclusion rule belongs to no single program.
                        LoadExclusions();
                        // If this raises dgProgramLst_SelectionChanged, that handler's
                        // ManageExclusionVisible(false) finds _ExclusionsShown still false and
                        // does nothing, because the flag is updated only at the end of this
                        // method.
                        dgProgramLst.ClearSelection();

                        // The label colors show whether the exclusion panel is the one open.
                        lblExcluded.BackColor = Color.WhiteSmoke;
                        lblExcluded.ForeColor = Color.DarkOrange;
                    }
                    else
                    {
                        // On hide, the value in the panel is written into the program list before
                        // the detail tab comes back.
                        SaveExclusions();
                        lblExcluded.BackColor = Color.White;
                        lblExcluded.ForeColor = Color.DodgerBlue;
                    }
                }
                _ExclusionsShown = pExclusionVisible;
            }
            catch (Exception exc) { throw exc; }
        }

        /// <summary>
        /// Gestisce l'abilitazione degli elementi relativi al lavaggio
        /// </summary>
        private void ManageWashElementsEnable()
        {
            // Takes the state from the stored settings rather than from the checkbox, which suits
            // calls made right after the settings are loaded.
            ManageWashElementsEnable(_Drv.CTXDriver.Settings.WashingManagementEnabled);
        }

        /// <summary>
        /// Gestisce l'abilitazione degli elementi relativi al lavaggio
        /// </summary>
        private void ManageWashElementsEnable(bool pEnabled)
        {
            try
            {
                // Turns every washing-related label and input on or off together.
                lblPWashingTime.Enabled                         = pEnabled;
                utPWashingTime.Enabled                          = pEnabled;

                checkWashInactivityTimeEnabled.Enabled          = pEnabled;
                lblWashInactivityTime.Enabled                   = pEnabled;
                utWashInactivityTime.Enabled                    = pEnabled;
                checkAutoWash.Enabled                           = pEnabled;

                lblWashNozzleUpPosition.Enabled                 = pEnabled;
                lblWashNozzleDownPosition.Enabled               = pEnabled;
                utWashNozzleDownPosition.Enabled                = pEnabled;
                utWashNozzleUpPosition.Enabled                  = pEnabled;

                lblShaftAgitationPosition.Enabled               = pEnabled;
                utShaftAgitationPosition.Enabled                = pEnabled;
                lblShaftWashPosition.Enabled                    = pEnabled;
                utShaftWashPosition.Enabled                     = pEnabled;
            }
            catch (Exception exc) { throw exc; }
        }

        #endregion

        #region Eventi su controlli

        /// <summary>
        /// Mostra le impostazioni della connessione con il macchinario
        /// </summary>
        private void connectionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The driver shows its own connection settings UI; any error is displayed here,
                // not rethrown.
                _Drv.CTXDriver.ShowConnectionSettings();
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento click sul pulsante per l'uscita dal configuratore
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Evento click sul menu esci
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Evento sul click sui menu di cambio lingua
        /// </summary>
        private void mnuChangeLanguage_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
                    // The item's position in _MnuChangeLanguage is passed as the culture index, so
                    // the menu order must match the order CTXTranslations uses.
                    int inx = _MnuChangeLanguage.IndexOf(mnu);
                    if (inx >= 0)
                    {
                        CTXTranslations.SetCurrentCulture(inx);
                        // The open form is translated again so the new language shows at once.
                        CTXTranslations.TranslateForm(this);
                    }
                }
            }
            catch (Exception exc) { Utilities.ShowErrorMessage(exc); }
        }

        #region Parametri

        /// <summary>
        /// Evento sul click su scarica parametri
        /// </summary>
        private void btnDownloadSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the save button, this does not copy the controls into the settings first.
                DownloadSettings();
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click su carica parametri
        /// </summary>
        private void btnUploadSettings_Click(object sender, EventArgs e)
        {
            try
            {
                UpLoadSettings();
                // The values now shown came from the PLC rather than from the stored settings, so
                // they are flagged as unsaved.
                _NeedToSaveSettings = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click su salva parametri
        /// </summary>
        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Copying the controls into the settings object must come before writing to the
                // PLC; in the reverse order the PLC would get the old values.
                SaveSettingsOnClass();
                DownloadSettings();
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click su recupero parametri da file
        /// </summary>
        private void btnRestoreSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings are reloaded from storage and shown, so the form matches what is
                // saved and the dirty flag is cleared.
                _Drv.CTXDriver.Settings.Load();
                LoadSettingsFromClass();
                _NeedToSaveSettings = false;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        #endregion

        #region Programmi

        /// <summary>
        /// Evento sul click su salva lista programmi
        /// </summary>
        private void btnSaveProgramList_Click(object sender, EventArgs e)
        {
            try
            {
                // Association controls hold the current record only while tab 1 is showing, so
                // they are saved only then.
                if (tabProgramDetail.SelectedIndex == 1)
                    SavePreviousAssociation();

                // When the panel is closed its values were already saved on hide; when open they
                // are saved here so the list stored below includes them.
                if (_ExclusionsShown)
                    SaveExclusions();
                SavePreviousProgram();

                // The whole list is saved after all pending edits are written back, then marked
                // clean.
                _Drv.ProgramList.Save();
                _NeedToSaveProgramList = false;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click su recupero lista programmi
        /// </summary>
        private void btnRestoreProgramList_Click(object sender, EventArgs e)
        {
            try
            {
                // The panel is closed first so the program view is back; the exclusion saved on
                // hide is then replaced by Load.
                ManageExclusionVisible(false);
                _Drv.ProgramList.Load();
                LoadProgramList();
                _NeedToSaveProgramList = false;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click sul pulsante aggiungi programma
        /// </summary>
        private void btnAddProgram_Click(object sender, EventArgs e)
        {
            try
            {
                CTXAgitationProgram prg = new CTXAgitationProgram();
                // The default code comes from the current count, so a list of 3 programs gets
                // "Code4".
                prg.Code = "Code" + (_Drv.ProgramList.Count + 1).ToString();
                _Drv.ProgramList.Add(prg);
                // The shown program's edits are written back before the grid is rebuilt.
                SavePreviousProgram();
                LoadProgramList();
                dgProgramLst.ClearSelection();
                // The last grid row is selected so the appended program becomes the one being
                // edited.
                dgProgramLst.Rows[dgProgramLst.Rows.Count - 1].Selected = true;
                // Tab and focus errors are ignored so the program stays added and the list is
                // still marked dirty.
                try
                {
                    tabProgramDetail.SelectedIndex = 0;
                    txtPCode.Focus();
                }
                catch { }
                _NeedToSaveProgramList = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click sul pulsante elimina programma
        /// </summary>
        private void btnRemoveProgram_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgProgramLst.SelectedCells.Count > 0)
                {
                    // The row index of the first selected cell is used as the list index, so grid
                    // rows must line up with ProgramList entries.
                    int sel = dgProgramLst.SelectedCells[0].RowIndex;
                    _Drv.ProgramList.RemoveAt(sel);
                    LoadProgramList();
                    _NeedToSaveProgramList = true;
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click sul pulsante aggiungi associazione
        /// </summary>
        private void btnAddAssociation_Click(object sender, EventArgs e)
        {
            try
            {
                // _PreviousProgramIndex is the program whose details are shown, so the new
                // association goes to that program.
                if (_PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count)
                {
                    CTXProgramAssociation ass = new CTXProgramAssociation();
                    // A program with 2 associations gets "Code3" as its new default code.
                    ass.Code = "Code" + (_Drv.ProgramList[_PreviousProgramIndex].AssociationList.Count + 1).ToString();
                    _Drv.ProgramList[_PreviousProgramIndex].AssociationList.Add(ass);
                    // At this point _PreviousAssociationIndex still names the association shown
                    // before, so its edits are kept before the list is reloaded.
                    SavePreviousAssociation();
                    LoadAssociationList();
                    dgAssociationList.ClearSelection();
                    dgAssociationList.Rows[dgAssociationList.Rows.Count - 1].Selected = true;
                    try
                    {
                        // A focus error is ignored so the association stays added.
                        txtACode.Focus();
                    }
                    catch { }
                    _NeedToSaveProgramList = true;
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click sul pulsante elimina associazione
        /// </summary>
        private void btnRemoveAssociation_Click(object sender, EventArgs e)
        {
            try
            {
                if (_PreviousProgramIndex >= 0 && _PreviousProgramIndex < _Drv.ProgramList.Count &&
                    dgAssociationList.SelectedCells.Count > 0)
                {
                    // As with programs, the grid row index is the index into this program's
                    // AssociationList.
                    int sel = dgAssociationList.SelectedCells[0].RowIndex;
                    _Drv.ProgramList[_PreviousProgramIndex].AssociationList.RemoveAt(sel);
                    LoadAssociationList();
                    _NeedToSaveProgramList = true;
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click sul pulsante Get from TintWise
        /// Scarica la tabella di assciazione
        /// </summary>
        private void btnGetFromTintWise_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is locked during the query so no edits happen while the combos are
                // being refilled.
                this.Cursor = Cursors.WaitCursor;
                tabConfigurator.Enabled = false;

                // The flags are combined with a bitwise OR to ask for the Selection1, Selection2
                // and base lists together.
                DBAssociationInfo _ass = new DBAssociationInfo((int)(E_AssociationInfo.Selection1 | E_AssociationInfo.Selection2 | E_AssociationInfo.Bases));

                cboASelection1.SuspendLayout();
                // Each combo is cleared and refilled from the query result; layout is paused
                // during the refill and resumed after.
                cboASelection1.Items.Clear();
                for (int inx = 0; inx < _ass.Selection1.Count; inx++)
                    cboASelection1.Items.Add(_ass.Selection1[inx]);
                cboASelection1.ResumeLayout(true);

                cboASelection2.SuspendLayout();
                cboASelection2.Items.Clear();
                for (int inx = 0; inx < _ass.Selection2.Count; inx++)
                    cboASelection2.Items.Add(_ass.Selection2[inx]);
                cboASelection2.ResumeLayout(true);

                cboABaseCode.SuspendLayout();
                cboABaseCode.Items.Clear();
                for (int inx = 0; inx < _ass.Bases.Count; inx++)
                    cboABaseCode.Items.Add(_ass.Bases[inx]);
                cboABaseCode.ResumeLayout(true);
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
            // These lines are outside the try, so the form is unlocked and the cursor restored
            // even after an error.
            tabConfigurator.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Evento sul cambio di selezione sulla tabella lista programmi
        /// </summary>
        private void dgProgramLst_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes made while the grid is being filled are ignored.
                if( !_LoadingProgramList )
                {
                    ManageExclusionVisible(false);

                    // Order matters: the old association and program are saved, the new program is
                    // loaded, and only then is the association list rebuilt for it. Loading first
                    // would overwrite the unsaved edits.
                    if (tabProgramDetail.SelectedIndex == 1)
                        SavePreviousAssociation();

                    SavePreviousProgram();
                    LoadCurrentProgram();
                    if (tabProgramDetail.SelectedIndex == 1)
                        LoadAssociationList();
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio di selezione sulla tabella delle associazioni
        /// </summary>
        private void dgAssociation_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The association shown before is saved, then the newly selected one is loaded.
                if( !_LoadingAssociationList )
                {
                    SavePreviousAssociation();
                    LoadCurrentAssociation();
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio di tab nella selezione di programma 
        /// o associazione
        /// </summary>
        private void tabProgramDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The association list is built only when its tab is shown.
                if (tabProgramDetail.SelectedIndex == 1)
                    LoadAssociationList();
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul click su esclusioni
        /// </summary>
        private void lblExcluded_Click(object sender, EventArgs e)
        {
            try
            {
                ManageExclusionVisible(true);
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        #endregion

        #endregion

        #region Eventi su proprietà

        /// <summary>
        /// Evento sul cambio dei dati di un unit box delle impostazioni
        /// </summary>
        private void _utSettings_NumberChanged(object sender, EventArgs e)
        {
            try
            {
                // User edits set the flag; values filled in by code while loading do not.
                if (!_LoadingSettings)
                    _NeedToSaveSettings = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio del testo nel combobox delle descrizioni
        /// delle impostazioni
        /// </summary>
        private void SettingsOptDescription_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingSettings)
                    _NeedToSaveSettings = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio del check delle impostazioni
        /// </summary>
        private void _CheckSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingSettings)
                {
                    _NeedToSaveSettings = true;
                    try
                    {
                        // The washing-management checkbox also turns the wash controls on or off.
                        // When it is cleared, the dependent options are cleared too, and their own
                        // check changes come back through this handler. Errors in this part are
                        // ignored.
                        if (sender.Equals(this.checkWashManagementEnabled))
                        {
                            ManageWashElementsEnable(this.checkWashManagementEnabled.Checked);
                            if (!checkWashManagementEnabled.Checked)
                            {
                                if (checkWashInactivityTimeEnabled.Checked) checkWashInactivityTimeEnabled.Checked = false;
                                if (checkAutoWash.Checked) checkAutoWash.Checked = false;
                            }
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio di selezione nelle combo di selezione dei
        /// parametri
        /// </summary>
        private void _cboSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingSettings)
                    _NeedToSaveSettings = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio di valore in un unit box della lista programmi
        /// </summary>
        private void _utProgram_NumberChanged(object sender, EventArgs e)
        {
            try
            {
                // Programmatic fills of the program list or the current program do not count as
                // edits.
                if (!_LoadingProgramList && !_LoadingCurrentProgram)
                    _NeedToSaveProgramList = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio di dati in esclusioni
        /// </summary>
        private void utExcludeCapacityRange_NumberChanged(object sender, EventArgs e)
        {
            try
            {
                // Exclusions are stored with the program list, so changing one marks the list
                // unsaved.
                if (!_LoadingExclusions)
                    _NeedToSaveProgramList = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio del testo nel commbobox della descrizione
        /// del programma
        /// </summary>
        private void txtPDescription_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingProgramList && !_LoadingCurrentProgram)
                    _NeedToSaveProgramList = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio del testo del codice del programma o 
        /// scrive direttamente sulla tabella seguendo il testo inserito
        /// </summary>
        private void txtPCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingProgramList && !_LoadingCurrentProgram)
                {
                    _NeedToSaveProgramList = true;
                    // The typed code is copied into the first selected grid cell so the list shows
                    // it as it is typed.
                    if( dgProgramLst.SelectedCells.Count > 0 )
                        dgProgramLst.SelectedCells[0].Value = txtPCode.Text;
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio del testo nel commbobox della descrizione
        /// del programma
        /// </summary>
        private void OptDescription_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingProgramList && !_LoadingCurrentProgram)
                    _NeedToSaveProgramList = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio del testo del codice dell'associazione o 
        /// scrive direttamente sulla tabella
        /// </summary>
        private void txtACode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingAssociationList && !_LoadingCurrentAssociation)
                {
                    _NeedToSaveProgramList = true;
                    // The association grid follows the typed code in the same way.
                    if (dgAssociationList.SelectedCells.Count > 0)
                        dgAssociationList.SelectedCells[0].Value = txtACode.Text;
                }
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        /// <summary>
        /// Evento sul cambio dell'associazione
        /// </summary>
        private void cboAssociation_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_LoadingAssociationList && !_LoadingCurrentAssociation)
                    _NeedToSaveProgramList = true;
            }
            catch (Exception ex) { Utilities.ShowErrorMessage(ex); }
        }

        #endregion

        /// <summary>
        /// Libera le risorse utilizzate
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base form disposes its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
   }
}
