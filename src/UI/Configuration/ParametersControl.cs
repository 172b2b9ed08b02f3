/*
 * Shows a camera's virtual parameters in a three-column table (name, value, and a read-only flag
 * written as Yes/No resource text), along with four option checkboxes. UpdateUI copies the
 * camera's settings into the controls. ConfigureCamera writes the checkboxes and table rows back
 * onto the camera. Between those two calls the table rows are the only working copy of the
 * parameters, so the Add, Edit, Remove and Import handlers change only rows. The read-only flag
 * makes the round trip as text, so a row counts as read-only only when its third cell equals
 * Resources.Configuration_Yes exactly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VirtualCamera.Data;
using CameraEngine.Config;
using VirtualCamera.Properties;
using XPTable.Models;

namespace VirtualCamera.UI.Configuration
{
    public partial class ParametersControl : UserControl, IConfigPage
    {
        public ParametersControl()
        {
            InitializeComponent();
        }

        void IConfigPage.UpdateUI(IGenericVirtualCamera theCamera)
        {
            UpdateOptions(theCamera);
            UpdateParameters(theCamera);
            UpdateButtonStates();
        }

        private void UpdateOptions(IGenericVirtualCamera theCamera)
        {
            checkBoxAutoAdd.Checked = theCamera.Parameters.AutoAddVirtualParameters;
            checkBoxCameraReadOnly.Checked = theCamera.Parameters.DeviceParametersReadOnly;
            checkBoxDisable.Checked = theCamera.Parameters.DisableVirtualParameters;
            checkBoxVirtualReadOnly.Checked = theCamera.Parameters.VirtualParametersReadOnly;
        }

        private void UpdateParameters(IGenericVirtualCamera theCamera)
        {
            // Rows are appended to whatever the table already holds; nothing here clears it first.
            tableParameters.BeginUpdate();
            
            Row aRow;
            foreach (VirtualParameter aParam in theCamera.Parameters.Parameters)
            {
                aRow = CreateRow();
                FillRowDetails(aRow, aParam);
                tableParameters.TableModel.Rows.Add(aRow);
            }

            tableParameters.EndUpdate();
        }

        private void FillRowDetails(Row aRow, VirtualParameter aParam)
        {
            FillRowDetails(aRow, aParam.Name, aParam.Value, aParam.ReadOnly);
        }

        private void FillRowDetails(Row aRow, string theName, string theValue, bool theReadOnly)
        {
            aRow.Cells[0].Text = theName;
            aRow.Cells[1].Text = theValue;
            // The flag is stored as display text. ConfigureParameters and buttonEdit_Click turn it
            // back into a bool by comparing against the same Yes resource.
            aRow.Cells[2].Text = theReadOnly ? Resources.Configuration_Yes : Resources.Configuration_No;
        }

        private Row CreateRow()
        {
            //create a blank set of cells
            Cell[] aCells = new Cell[tableParameters.ColumnCount];
            // One blank cell is made per column in the column model (three here), so the Cells[0]
            // to Cells[2] indexes used elsewhere exist on every row this creates.
            for (int i = 0; i < aCells.Length; i++)
            {
                aCells[i] = new Cell();
            }
            return new Row(aCells);
        }

        #region Save the camera

        void IConfigPage.ConfigureCamera(IGenericVirtualCamera theCamera)
        {
            ConfigureOptions(theCamera);
            ConfigureParameters(theCamera);
        }

        private void ConfigureParameters(IGenericVirtualCamera theCamera)
        {
            // The camera's list is emptied and rebuilt from the rows in table order. A row removed
            // in the table is therefore dropped from the camera, and any edit replaces the old
            // entry.
            theCamera.Parameters.Parameters.Clear();

            VirtualParameter aParam;
            foreach (Row aRow in tableParameters.TableModel.Rows)
            {
                // Any third-cell text other than the Yes resource, including the No resource,
                // becomes a writable parameter.
                aParam = new VirtualParameter(aRow.Cells[0].Text, aRow.Cells[1].Text, (aRow.Cells[2].Text == Resources.Configuration_Yes));
                theCamera.Parameters.Parameters.Add(aParam);
            }
        }

        private void ConfigureOptions(IGenericVirtualCamera theCamera)
        {
            theCamera.Parameters.AutoAddVirtualParameters = checkBoxAutoAdd.Checked;
            theCamera.Parameters.DeviceParametersReadOnly = checkBoxCameraReadOnly.Checked;
            theCamera.Parameters.DisableVirtualParameters = checkBoxDisable.Checked;
            theCamera.Parameters.VirtualParametersReadOnly = checkBoxVirtualReadOnly.Checked;

        }

        #endregion

        #region IConfigPage Members

        bool IConfigPage.BeforeHide(DialogState theState)
        {
            // Hiding is always allowed; this page checks nothing about its rows before being left.
            return true;
        }

        void IConfigPage.BeforeShow(DialogState theState)
        {
            //nothing special
        }

        void IConfigPage.GetState(DialogState theState)
        {
            //nothing special
        }

        #endregion

        #region Parameter Management

        private void UpdateButtonStates()
        {
            // Remove works on any selection, but Edit needs exactly one row, because the edit form
            // shows a single parameter.
            bool isSelected = (tableParameters.SelectedItems.Length > 0);

            buttonRemove.Enabled = isSelected;
            buttonEdit.Enabled = (tableParameters.SelectedItems.Length == 1);
        }

        private void tableParameters_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            UpdateButtonStates();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (EditParameterForm aForm = new EditParameterForm())
            {
                if (aForm.ShowDialog(this) == DialogResult.OK)
                {
                    Row aRow = CreateRow();
                    FillRowDetails(aRow, aForm.ParameterName, aForm.ParameterValue, aForm.ParameterReadOnly);
                    tableParameters.TableModel.Rows.Add(aRow);
                }
            }
        }

        private void tableParameters_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            // A double-click goes through the Edit button, so it gets the same single-row check as
            // a button click.
            buttonEdit.PerformClick();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (tableParameters.SelectedItems.Length == 1)
            {
                Row aRow = tableParameters.SelectedItems[0];

                using (EditParameterForm aForm = new EditParameterForm())
                {
                    aForm.ParameterName = aRow.Cells[0].Text;
                    aForm.ParameterValue = aRow.Cells[1].Text;
                    aForm.ParameterReadOnly = (aRow.Cells[2].Text == Resources.Configuration_Yes);

                    if (aForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The selected Row object is refilled in place, so its position in the
                        // table is kept.
                        FillRowDetails(aRow, aForm.ParameterName, aForm.ParameterValue, aForm.ParameterReadOnly);
                    }
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            tableParameters.BeginUpdate();

            // Element 0 is taken again on each pass and SelectedItems is re-read, instead of
            // walking an array whose rows are being removed. The loop relies on a removed row
            // leaving the selection.
            while (tableParameters.SelectedItems.Length > 0)
            {
                tableParameters.TableModel.Rows.Remove(tableParameters.SelectedItems[0]);
            }

            tableParameters.EndUpdate();
        }

        #endregion

        #region Import Parameters

        private void buttonImport_Click(object sender, EventArgs e)
        {
            using (ImportParametersWizardForm aForm = new ImportParametersWizardForm())
            {
                // The dialog's owner is the form that contains this control, not the control
                // itself.
                if (aForm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    ImportParameters(aForm.SelectedParameters);
                }
            }
        }

        private void ImportParameters(List<VirtualParameter> theParameters)
        {
            tableParameters.BeginUpdate();

            Row aRow;
            foreach (VirtualParameter aParam in theParameters)
            {
                //check if a parameter already exists in the list
                aRow = FindParameterRow(aParam.Name);
                if (aRow == null)
                {
                    //create a new row
                    aRow = CreateRow();
                    // A new row is added blank; the FillRowDetails call below fills new and
                    // existing rows alike.
                    tableParameters.TableModel.Rows.Add(aRow);
                }
                //update or insert the parameter
                FillRowDetails(aRow, aParam);
            }

            tableParameters.EndUpdate();
        }

        private Row FindParameterRow(string theName)
        {
            // Both names are lowercased before comparing, and the first matching row in table
            // order is returned. If no row matches, the result is null.
            string aName = theName.ToLower();
            foreach (Row aRow in tableParameters.TableModel.Rows)
            {
                if (aRow.Cells[0].Text.ToLower() == aName)
                {
                    return aRow;
                }
            }
            return null;
        }

        #endregion
    }
}
