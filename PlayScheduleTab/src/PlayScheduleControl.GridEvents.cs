/*
 * Handles the schedule grid's own events: the context menu selects the row under the cursor and
 * enables deletion only when a row was hit, rows whose column 7 names the selected genre's
 * playlist are kept from editing, and entering the grid revalidates schedules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoFen;
using BrinoFen.Structs.Enums;

namespace PlayScheduleTab
{
    public partial class PlayScheduleControl : TALVONIAControlBase
    {
        private void schedulestrip_Opening(object sender, CancelEventArgs e)
        {
            // The flag stays set only while the menu changes the row selection below.
            SettingContextMenu = true;
            // HitTest needs grid client coordinates, so the screen cursor position is converted
            // first.
            Point p = ChannelPlayScheduleDataGrid.PointToClient(Cursor.Position);
            DataGridView.HitTestInfo hit = ChannelPlayScheduleDataGrid.HitTest(p.X, p.Y);
            // A RowIndex of -1 means a header or empty area was hit, not a data row.
            if (hit.RowIndex != -1)
            {
                ChannelPlayScheduleDataGrid.Rows[hit.RowIndex].Selected = true;

                deleteSelectedPlayScheduleToolStripMenuItem.Enabled = true;
            }
            else
            {
                deleteSelectedPlayScheduleToolStripMenuItem.Enabled = false;
            }
            SettingContextMenu = false;
        }

        private void ChannelPlayScheduleDataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (ChannelPlayScheduleDataGrid.Rows[e.RowIndex].Cells[7].Value != null)
            {
                // With SelectedGenre "Jazz", a cell reading "Play List: Jazz" locks its row.
                if (ChannelPlayScheduleDataGrid.Rows[e.RowIndex].Cells[7].Value.ToString() == "Play List: " + Global.Unit.SelectedGenre)
                {
                    try
                    {
                        ChannelPlayScheduleDataGrid.Rows[e.RowIndex].ReadOnly = true;
                    }
                    catch (Exception) { }
                    // The edit is cancelled even if setting ReadOnly threw.
                    e.Cancel = true;
                }
            }
        }

        private void createMixListToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The submenu is rebuilt on each opening from the playlist's current node.
            AddMixListOptions(PlaylistControl.SelectedNode);
        }

        private void ChannelPlayScheduleDataGrid_Enter(object sender, EventArgs e)
        {
            ScheduleValidator.ValidateSchedules(ChannelPlayScheduleDataGrid, true, true, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
