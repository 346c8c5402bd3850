/*
 * Removes connect-back records from the studio database, either for a single unit or for every
 * unit at once. For one unit it first reads that unit's row to learn the library, play schedule,
 * play list, schedule and serial number linked to it. It then runs one DELETE per related table,
 * keyed by those values. For the bulk case it empties each connect-back table and the connect-back
 * rows of iStream and Proxy, stepping a status form through 16 stages. Both paths reuse the
 * class's shared command and reader fields, rewriting the command text and parameters before each
 * ENQ call.
 */
namespace SQLAccess
{
	public partial class TALVONIAStudioDatabase
	{
		/// <summary>
		/// When DeleteAll is true, ConnectBackUnitID is ignored and every connect-back table is
		/// cleared. When connect is true the method opens the connection itself and closes it on
		/// both success and failure. When connect is false it calls neither Connect nor Disconnect,
		/// so the connection's lifetime stays with the caller. If Connect returns false, nothing is
		/// deleted and the method returns without raising an error.
		/// </summary>
		public void DeleteConnectBackDatabase(
			bool DeleteAll,
			int ConnectBackUnitID,
			bool connect)
		{
			// Used only as a scratch holder for the IDs read from the unit row. Those IDs feed the
			// later DELETE parameters in the single-unit path; the bulk path never reads it.
			BrinoFen.TALVONIAStudioGlobal TALVONIAStudioGlobalData
				= new BrinoFen.TALVONIAStudioGlobal();
			try
			{
				// Short-circuits so that Connect is only attempted when this call owns the
				// connection.
				if (connect == false ||
					(connect && Connect()))
				{
					// Created on both paths but shown only in the bulk branch, where it reports
					// progress as step n of 16.
					BrinoFen.StatusForm StatusFormData 
						= new BrinoFen.StatusForm();
					// Single-unit path. Every child delete below is keyed by values read from this
					// unit's row, so the SELECT has to run before anything is removed.
					if (!DeleteAll)
					{
						// Column order matters: the reads below use ordinals 0 to 6, not names.
						// Reordering this list without updating those GetInt32 and GetString
						// indexes would assign the wrong IDs.
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"SELECT " +
								"ConnectBackUnitID, " +
								"CustomerID, " +
								"ConnectBackLibraryID, " +
								"ConnectBackPlayScheduleID, " +
								"ConnectBackPlayListID, " +
								"ConnectBackScheduleID, " +
								"SerialNo " +
							"FROM ConnectBackUnit WHERE ConnectBackUnitID = @ConnectBackUnitID";
						// The command object is shared across the class, so parameters left by an
						// earlier call must be removed before binding @ConnectBackUnitID.
						TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
						TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
							new System.Data.SqlClient.SqlParameter(
								"@ConnectBackUnitID",
								ConnectBackUnitID));
						TALVONIAStudioDatabaseSqlDataReader =
							TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
						// If no row matches, no delete runs at all, and the method still closes
						// the reader and disconnects. GetInt32 or GetString on a NULL column
						// throws, which lands in the catch below.
						if (TALVONIAStudioDatabaseSqlDataReader.Read())
						{
							TALVONIAStudioGlobalData.Unit.UnitID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
							TALVONIAStudioGlobalData.Customer.CustomerID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
							TALVONIAStudioGlobalData.Library[0].LibraryID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
							// Column 3 feeds both channel A and channel B. For example, a row with
							// ConnectBackPlayScheduleID 7 sets both schedule IDs to 7, so the two
							// play-schedule deletes below both target ID 7. Column 4 is handled
							// the same way for the two play lists.
							TALVONIAStudioGlobalData.ChannelAPlaySchedule[0].PlayScheduleID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
							TALVONIAStudioGlobalData.ChannelBPlaySchedule[0].PlayScheduleID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
							TALVONIAStudioGlobalData.ChannelAPlayList[0].PlayListID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
							TALVONIAStudioGlobalData.ChannelBPlayList[0].PlayListID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
							TALVONIAStudioGlobalData.Schedule.ScheduleID
								= TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
							TALVONIAStudioGlobalData.Unit.SerialNo
								= TALVONIAStudioDatabaseSqlDataReader.GetString(6);

							// The reader has to be closed before the same command and connection
							// run the following statements. Without multiple active result sets, a
							// SqlConnection allows only one open reader.
							TALVONIAStudioDatabaseSqlDataReader.Close();

							// The stream and proxy rows are matched on three values: the
							// CONNECTBACK type, the unit's serial number, and its schedule ID.
							// Rows of other types that share the serial are left alone.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM iStream WHERE Type = @Type AND SerialNo = @SerialNo AND ScheduleID = @ScheduleID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							// The order in which parameters are added does not matter here,
							// because SqlClient binds them by name, not by position.
							string istreamType = "CONNECTBACK";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ScheduleID", TALVONIAStudioGlobalData.Schedule.ScheduleID));
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@SerialNo", TALVONIAStudioGlobalData.Unit.SerialNo));
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@Type", istreamType));
							ENQ();

							// The Proxy delete uses the same three filters as iStream. The
							// parameters are rebuilt because Clear emptied the collection.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM Proxy WHERE Type = @Type AND SerialNo = @SerialNo AND ScheduleID = @ScheduleID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							istreamType = "CONNECTBACK";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ScheduleID", TALVONIAStudioGlobalData.Schedule.ScheduleID));
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@SerialNo", TALVONIAStudioGlobalData.Unit.SerialNo));
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@Type", istreamType));
							ENQ();

							// The unit row is removed using the ID read back from the row itself,
							// which equals the ConnectBackUnitID argument.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackUnit WHERE ConnectBackUnitID = @ConnectBackUnitID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackUnitID",
									TALVONIAStudioGlobalData.Unit.UnitID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackLibrary WHERE ConnectBackLibraryID = @ConnectBackLibraryID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackLibraryID",
									TALVONIAStudioGlobalData.Library[0].LibraryID));
							ENQ();

							// Each remaining delete rebinds one ID, using the parameter name
							// expected by that table's WHERE clause.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelAPlaySchedule WHERE ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayScheduleID",
									TALVONIAStudioGlobalData.ChannelAPlaySchedule[0].PlayScheduleID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelBPlaySchedule WHERE ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayScheduleID",
									TALVONIAStudioGlobalData.ChannelBPlaySchedule[0].PlayScheduleID));
							ENQ();

							// The base play-list table and its numbered variants 1 to 4 are all
							// keyed by the same play-list ID from column 4. Five deletes per
							// channel therefore share one value.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelAPlayList WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelAPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelAPlayList1 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelAPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelAPlayList2 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelAPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelAPlayList3 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelAPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelAPlayList4 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelAPlayList[0].PlayListID));
							ENQ();

							// Channel B repeats the five play-list deletes. Because both channels
							// were loaded from the same column, these target the same ID as
							// channel A.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelBPlayList WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelBPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelBPlayList1 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelBPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelBPlayList2 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelBPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelBPlayList3 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelBPlayList[0].PlayListID));
							ENQ();

							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackChannelBPlayList4 WHERE ConnectBackPlayListID = @ConnectBackPlayListID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackPlayListID",
									TALVONIAStudioGlobalData.ChannelBPlayList[0].PlayListID));
							ENQ();

							// The schedule row goes last. Its ID was already captured, and it was
							// used above to filter the iStream and Proxy deletes.
							TALVONIAStudioDatabaseSqlCommand.CommandText =
								"DELETE FROM ConnectBackSchedule WHERE ConnectBackScheduleID = @ConnectBackScheduleID";
							TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
							TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
								new System.Data.SqlClient.SqlParameter(
									"@ConnectBackScheduleID",
									TALVONIAStudioGlobalData.Schedule.ScheduleID));
							ENQ();
						}
						// Runs whether or not a row was found. When one was, the reader was
						// already closed above, and closing a closed SqlDataReader again has no
						// effect.
						TALVONIAStudioDatabaseSqlDataReader.Close();
					}
					else
					{
						// Bulk path. The form advances through steps 1 to 16, with the step number
						// reported before or after setting the text of the matching DELETE.
						StatusFormData.Show();
						StatusFormData.setit(
							"Deleting ConnectBackUnit",
							1,
							16);
						// These unfiltered deletes contain no placeholders, so any parameters
						// still attached to the command are not referenced by the statement.
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackUnit";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack Library",
							2,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackLibrary";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack ChannelA PlaySchedule",
							3,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelAPlaySchedule";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack ChannelB PlaySchedule",
							4,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelBPlaySchedule";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack PlayListA",
							5,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelAPlayList";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack PlayListA",
							6,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelAPlayList1";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack PlayListA",
							7,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelAPlayList2";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack PlayListA",
							8,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelAPlayList3";
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack PlayListA",
							9,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelAPlayList4";
						ENQ();

						// From here the command text is set before the progress update instead of
						// after. The order of these two calls does not change which statement ENQ
						// receives.
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelBPlayList";
						StatusFormData.setit(
							"Deleting ConnectBack PlayListB",
							10,
							16);
						ENQ();

						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelBPlayList1";
						StatusFormData.setit(
							"Deleting ConnectBack PlayListB",
							11,
							16);
						ENQ();

						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelBPlayList2";
						StatusFormData.setit(
							"Deleting ConnectBack PlayListB",
							12,
							16);
						ENQ();

						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelBPlayList3";
						StatusFormData.setit(
							"Deleting ConnectBack PlayListB",
							13,
							16);
						ENQ();

						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackChannelBPlayList4";
						StatusFormData.setit(
							"Deleting ConnectBack ChannelB",
							14,
							16);
						ENQ();

						StatusFormData.setit(
							"Deleting ConnectBack Schedules",
							15,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM ConnectBackSchedule";
						ENQ();

						// Stream and proxy cleanup are limited to CONNECTBACK rows, so iStream and
						// Proxy entries of other types survive a full delete. Both of these steps
						// report 16 of 16.
						StatusFormData.setit(
							"Deleting Stream Data",
							16,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM iStream WHERE Type = @Type";
						// Clearing here ensures @Type is the only bound parameter. The value is
						// reused for the Proxy delete that follows.
						TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
						string streamType = "CONNECTBACK";
						TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
							new System.Data.SqlClient.SqlParameter(
								"@Type", streamType));
						ENQ();

						StatusFormData.setit(
							"Deleting Proxy Data",
							16,
							16);
						TALVONIAStudioDatabaseSqlCommand.CommandText =
							"DELETE FROM Proxy WHERE Type = @Type";
						TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
						TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
							new System.Data.SqlClient.SqlParameter(
								"@Type", streamType));
						ENQ();

						// Reached only if every bulk delete succeeded. An exception skips this
						// line and goes straight to the catch.
						StatusFormData.Close();
					}
					// Releases the connection only when this call opened it, matching the check on
					// entry.
					if (connect)
					{
						Disconnect();
					}
				}
			}
			catch (System.Exception WhyFailed)
			{
				// The full exception text is logged under the "gen" category before the connection
				// is released.
				InsertLog("gen", WhyFailed.ToString());
				if (connect)
				{
					Disconnect();
				}
				// The exception is passed back to the caller after logging and disconnecting, so
				// failures are never silently swallowed here.
				throw WhyFailed;
			}
		}
	}
}
