/*
 * Runs a database check or repair chosen by mode. Modes 0, 1 and 2 send SQL Server a DBCC CHECKDB,
 * either plain or with a repair option. Modes 100 and 101 scan application tables for duplicated
 * unit IDs and for orphaned load, customer, library, callback, playlist and schedule rows; 100
 * only reports them, and 101 also deletes or rebuilds them. Every step uses the shared command,
 * reader and connection fields after Connect: it reads a table into fixed arrays of size maxarray,
 * closes the reader, and then compares the values in memory. Results appear in message boxes. Any
 * exception is logged through InsertLog, the connection is dropped and a box labelled by mode
 * shows the message.
 */
namespace SQLAccess{using System.Runtime.InteropServices;using System;using System.Data;using System.Data.SqlClient;using BrinoFen;using System.IO;using System.Windows.Forms;public partial class TALVONIAStudioDatabase {public void Repair (int mode ) 
{
// The scratch arrays are reused by later sections with other meanings, and each fill starts at
// index 0. A table with more rows than maxarray raises IndexOutOfRangeException, which ends the
// run in the catch block.
string dbase=null;int z,toterrors,counter;int []ids=new int[maxarray];
int []serno=new int[maxarray];int []customerid=new int[maxarray];int []libid=new int[maxarray];
int []playschedid=new int[maxarray];int []playlistid=new int[maxarray];int []notesid=new int[maxarray];
int []activityid=new int[maxarray];int []temp=new int[maxarray];
string []sno=new string[maxarray];string []unit=new string[maxarray];string l=null;string []orph=new string [maxarray];
int [] orphid=new int[maxarray];string s0,s1,s2,s3,s4; 

{
// The name is spliced into a quoted DBCC literal, so single quotes are doubled: a name a'b becomes
// a''b. A missing registry value gives an empty name.
dbase=Convert.ToString(Registry.Key.GetValue("SQLDatabaseName")).Replace("'","''");
// During the duplicate scan, temp[0] is the running count of entries in unit and orphid, so it
// must start at zero here.
TALVONIAStudioGlobal RecordSet = new TALVONIAStudioGlobal();temp[0]=0;
toterrors=0;counter=0;

try {
// Connect to the database
if ( Connect() == true) 
{

TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

if ( mode == 0 ) TALVONIAStudioDatabaseSqlCommand.CommandText = "DBCC CHECKDB('"+dbase+"')";
if ( mode == 1 || mode == 2 ) 
	{
	// The box is modal and only tells the user what to do. The code never switches the database
	// mode itself, and DBCC repair options need single-user mode.
	System.Windows.Forms.MessageBox.Show("You must now put the SQL Server into Single User Mode\r\nUse SQL Server Management to do this (TALVONIAStudioDatabase-->Right Click Proprties, Then Options Menu)\r\nDon't forget to reset it back to MULTI_USER after repair\r\nThis may take a long time.....");
	}
if ( mode == 1 ) TALVONIAStudioDatabaseSqlCommand.CommandText = "DBCC CHECKDB('"+dbase+"',REPAIR_REBUILD)";
if ( mode == 2 ) TALVONIAStudioDatabaseSqlCommand.CommandText = "DBCC CHECKDB('"+dbase+"',REPAIR_ALLOW_DATA_LOSS)";
// Run directly, not through ENQ (which logs and swallows errors): any error DBCC raises goes to the
// catch block, so this box never appears after a failed check.
if ( mode == 0 || mode == 1 || mode == 2) TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();
// This line is reached only if ExecuteNonQuery returned without throwing.
if ( mode == 0 ) System.Windows.Forms.MessageBox.Show("NO PROBLEMS"); 
if ( mode == 1 || mode == 2 ) System.Windows.Forms.MessageBox.Show("Operation Complete"); 
// Mode 100 reports problems and mode 101 reports and deletes. Any other mode value skips
// everything here and only disconnects.
if ( mode == 100 || mode == 101 )
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// Columns are read by position: 0 as a string serial, 1 to 7 as Int32. A NULL in any of them
// throws and ends the whole record check in the catch block.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo,UnitID, CustomerID, LibraryID, PlayScheduleID, PlayListID, NotesID, ActivityID FROM Unit";

TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
// When this loop ends, counter holds the number of Unit rows, and the arrays stay in that row
// order.
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
sno[counter]=TALVONIAStudioDatabaseSqlDataReader.GetString (0);
serno[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (1);
customerid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (2);
libid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (3);
playschedid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (4);
playlistid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (5);
notesid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (6);
activityid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (7);
counter++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
// Close the data set divder

// Frag search
for ( z=0; z<counter; z++)
{
// k starts at z, so each unordered pair is compared once. With three units the pairs are (0,1),
// (0,2) and (1,2), and the z != k test skips the self-pair (0,0).
for ( int k=z; k<counter; k++)
{
bool found=false;
if ( z != k) 
	{
		// CustomerID and ActivityID match even when they are zero. Library, schedule, playlist and
		// notes IDs of 0 are treated as unset. So two units with ActivityID 0 are flagged, but two
		// with LibraryID 0 are not.
		if ( customerid[z]==customerid[k]) found=true;
		if ( libid[z]==libid[k] && libid[z]!=0) found=true;
		if ( playschedid[z]==playschedid[k] && playschedid[z]!=0) found=true;
		if ( playlistid[z]==playlistid[k] && playlistid[z]!=0) found=true;
		if ( notesid[z]==notesid[k] && notesid[z]!=0) found=true;
		if ( activityid[z]==activityid[k]) found=true;
		// C# string == compares values, so two rows with the same serial text match.
		if ( sno[z]==sno[k]) found=true;
        if (found == true)
        {
            // Each matching pair adds two entries: the earlier unit at an even index and the later
            // one at the odd index after it. A unit that matches several others appears once per
            // pair.
            unit[temp[0]]=sno[z];
            orphid[temp[0]]=serno[z];
            temp[0]++;
            unit[temp[0]]=sno[k];
            orphid[temp[0]]=serno[k];
            temp[0]++;
        }
	}
}
}
if ( temp[0] != 0 ) 
{
l="";
// The listing walks all the paired entries in order, so the box shows both members of each pair.
for ( z=0; z<temp[0]; z++)
{
// Entries come in pairs, the earlier unit first: the second of each pair, the duplicate, is removed
// by its UnitID and the original kept. Rows only the duplicate used go in the orphan scan below.
if ( mode == 101 && z % 2 == 1 ) 
	{			
	l += "SN#-"+unit[z]+" UnitID#"+Convert.ToString(orphid[z])+" has been removed from the system\r\n";
	TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
	TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Unit WHERE UnitID = @UnitID";
	TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID",orphid[z]));
	// The command object is shared, so parameters are cleared before each new command text;
	// otherwise an old @UnitID would still be attached.
	ENQ();
	}
	else
	l += "SN#-"+unit[z]+" UnitID#"+Convert.ToString(orphid[z])+" appears to have fragmented or duplicated IDs\r\n";
}
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}
else
{
l="Scanned "+Convert.ToString(counter)+" Unit records and no problems exist";
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}


// Get LID List
counter=0;
// In this section toterrors is the count of LoadSchedule rows, not an error count.
toterrors=0;
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// temp now holds the LoadScheduleID values from LoadUnit. This overwrites temp[0], which is safe
// because the duplicate report above is finished.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadUnit";

TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
temp[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
counter++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();

// Get LoadID List
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadSchedule";

TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
ids[toterrors]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
toterrors++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();

// scan for orphaned lids
l="";
// Each LoadUnit ID is searched linearly in the LoadSchedule list. For example, LoadUnit {4,7}
// against LoadSchedule {4} reports 7.
for ( z=0; z<counter; z++)
{
bool found=false;
for ( int k=0; k<toterrors; k++)
{
if ( temp[z]==ids[k]) found=true;
}
if ( found == false )
{
// The second delete keeps the @LID parameter added for the first, because Parameters is not
// cleared between the two ENQ calls.
if ( mode == 101 ) 
	{
	l += "LoadSchedule "+System.Convert.ToString(temp[z])+" has been removed";
	TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE From LoadSchedule WHERE LoadScheduleID = @LID";
    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LID",temp[z]));
	ENQ();
	TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE From LoadUnit WHERE LoadScheduleID = @LID";
	ENQ();
	}
	else
	{
	l += "LoadSchedule "+System.Convert.ToString(temp[z])+" appears invalid";
	}
}
}
// An empty l means no LoadUnit ID was missing from LoadSchedule.
if ( l.Length == 0 )
	{
	System.Windows.Forms.MessageBox.Show("No errors found with Load Schedule Tables");
	}
	else
	{
    System.Windows.Forms.MessageBox.Show(l);
	}
// Get all Customer ID's
counter=0;

TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// ids now holds every CustomerID in Customer, in reader order.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM Customer";

TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
ids[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
counter++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();

// Scan each customer for it's unit
l="";
toterrors=0;
// The inner search runs over the full length of customerid, including unused slots that are still
// 0 from allocation. A CustomerID of 0 therefore always counts as found.
for ( z=0; z<counter; z++)
{
bool found=false;
for ( int j=0; j<customerid.Length; j++)
{
if ( ids[z]==customerid[j]) {found=true;break;}
}
// toterrors counts the unmatched customers in both modes, so the summary below can tell a clean
// scan from a scan with findings.
if ( mode == 100 ) {
if ( found == false )
{
l += "CustomerID-"+System.Convert.ToString(ids[z])+" has no associated record in Unit Table\r\n";
toterrors++;
}
}
if ( mode == 101 ) {
if ( found == false )
{
// The deletes run after the reader is closed, against the in-memory list, so no open reader blocks
// the shared command.
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From Customer Where CustomerID = @CustomerID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID",ids[z]));
ENQ();
l += "CustomerID-"+System.Convert.ToString(ids[z])+" has been removed from the database\r\n";
toterrors++;
}
}
}
if ( toterrors == 0 ) 
{
l="Scanned "+Convert.ToString(counter)+" Cusomter records and no problems exist";
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}
else
{
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}

// Check Unit File Integrity
counter=0;
// ids is zeroed because the lookup below stops at the first 0 entry. For example, Customer IDs
// {5,0,9} stop the search at index 1, so 9 is never compared.
for ( int j=0; j<ids.Length; j++) ids[j]=0;
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM Customer";

TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
ids[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
counter++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
counter=0;
// customerid is refilled from Unit's CustomerID column and replaces the first-pass values. The
// other first-pass arrays, libid and sno, stay as they were.
for ( int j=0; j<customerid.Length; j++) customerid[j]=0;
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM Unit";

TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
customerid[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
counter++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();


// Scan each customer for it's unit
l="";
toterrors=0;
// counter is now the number of Unit rows in this second read, after any mode-101 deletions above.
for ( z=0; z<counter; z++)
{
bool found=false;
for ( int j=0; j<ids.Length; j++)
{
	if ( ids[j]==0) {break;}
	if ( customerid[z]==ids[j]) {found=true;break;}
}
if ( mode == 100 ) {
if ( found == false )
{
l += "CustomerID-"+System.Convert.ToString(customerid[z])+" has no associated record in Customer Table\r\n";
toterrors++;
}
}
if ( mode == 101 ) {
if ( found == false )
{
// This deletes every Unit row with that CustomerID. Later entries with the same ID repeat the
// delete, which then finds no rows.
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From Unit Where CustomerID = @CustomerID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID",customerid[z]));
ENQ();
l += "CustomerID-"+System.Convert.ToString(customerid[z])+" has been removed from the Unit database\r\n";
toterrors++;
}
}
} //for
if ( toterrors == 0 ) 
{
l="Scanned "+Convert.ToString(counter)+" Unit->Customer records and no problems exist";
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}
else
{
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}

// Check Library Integrity
l="";
// From here on, z counts libraries that have a repeated FileNumber, and ids and orph hold each
// one's LibraryID and unit serial.
z=0;
// counter comes from the Unit read just above, while libid and sno are indexed by the row order of
// the first Unit read.
for ( int j=0; j<counter; j++)
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT FileNumber FROM Library Where LibraryID = @LibraryID";
// One query runs per unit, and it returns every file row stored under that unit's LibraryID.
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID",libid[j]));
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
int kount=0;
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
// FileNumber is read as Int16, so the column must be smallint. The values are stored in temp,
// overwriting earlier contents.
temp[kount]=TALVONIAStudioDatabaseSqlDataReader.GetInt16 (0);
kount++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
int k=0;
int count=0;
// Each FileNumber is counted against all the others. For FileNumbers {1,2,2}, i=1 gives count=2,
// so the library is recorded and break stops the loop, listing it only once.
for (int i=0;i<kount;i++) {
count=0;
for ( k=0; k<kount; k++)
{
if ( temp[i]==temp[k]) count++;
}
if (count>1) {
ids[z]=libid[j];orph[z]=sno[j];z++;break;
}
} // k
} // j

if ( z > 0 )
{
for ( int j=0; j<z; j++)
{
l += "Serial#="+orph[j]+" LibraryID="+Convert.ToString(ids[j])+" Has Duplicate IDs\r\n";
}
// The box title carries the number of affected libraries.
System.Windows.Forms.MessageBox.Show(l,"Library Errors ="+Convert.ToString(z));
}
else
{
System.Windows.Forms.MessageBox.Show("No Library Errors","No Library Errors");
}

// The rebuild runs only in mode 101 and only for libraries that were flagged above.
if ( mode == 101 && z > 0 )
{
for ( int j=0; j<z; j++)
{
// A fresh RecordSet for each unit keeps library entries from the previous unit out of this one's
// reinsert.
RecordSet = new TALVONIAStudioGlobal();
string file="";
ReadDatabase(orph[j],RecordSet,0,1,false,file,false);
// All rows of the LibraryID are removed first. They are then reinserted from the unit's in-memory
// library list that ReadDatabase loaded.
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From Library Where LibraryID = @LibraryID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID",ids[j]));
ENQ();
for ( int k=0; k<RecordSet.Library.Length; k++)
{
// Parameter values bind by name, but the VALUES list has no column names, so its order must match
// the Library table's column order.
TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Library VALUES (@LibraryID, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre)";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// A FileNumber of 0 becomes the entry's 1-based position: the third entry (k=2) gets 3. Non-zero
// numbers are kept, so duplicates among them are reinserted as they are.
if ( RecordSet.Library[k].FileNumber == 0 )
	{
	RecordSet.Library[k].FileNumber = Convert.ToInt16 (k+1) ;
	}
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID",ids[j]) );
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber",RecordSet.Library[k].FileNumber) );
if ( RecordSet.Library[k].FileID == null ) RecordSet.Library[k].FileID = "";
// A null FileID is made empty before its Length is read. Text is then clipped to 8, 64 and 255
// characters for FileID, FileName and FilePath; a 10-character FileID keeps its first 8.
if ( RecordSet.Library[k].FileID.Length > 8 ) RecordSet.Library[k].FileID = RecordSet.Library[k].FileID.Substring(0,8);
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID",RecordSet.Library[k].FileID) );
if ( RecordSet.Library[k].FileName == null ) RecordSet.Library[k].FileName = "";
if ( RecordSet.Library[k].FileName.Length > 64 ) RecordSet.Library[k].FileName = RecordSet.Library[k].FileName.Substring(0,64);
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName",RecordSet.Library[k].FileName) );
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre",RecordSet.Library[k].Genre) );
if ( RecordSet.Library[k].FilePath == null ) RecordSet.Library[k].FilePath = "";
if ( RecordSet.Library[k].FilePath.Length > 255 ) RecordSet.Library[k].FilePath = RecordSet.Library[k].FilePath.Substring(0,255);
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath",RecordSet.Library[k].FilePath) );
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize",RecordSet.Library[k].FileSize) );
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload",RecordSet.Library[k].ForceReload) );
// Entries with an empty FileID or the text "----" are not reinserted. Because their rows were
// already deleted, they drop out of the library.
if ( RecordSet.Library[k].FileID.Length == 0 || RecordSet.Library[k].FileID=="----") 
{
Console.WriteLine("Skip!");
}
else
{
ENQ();
}
}
}
System.Windows.Forms.MessageBox.Show("Repaired Library!","OK");
}

// Callback
z=0;toterrors=0;l="";
counter=0;
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// ids is reused for the ConnectBackSchedule IDs.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackScheduleID FROM ConnectBackSchedule";
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
ids[counter]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
counter++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
for (int i=0;i<counter;i++) {
bool found=false;int k=0;
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// Each schedule ID is looked up as a ConnectBackUnitID. Read is called once, so only the first
// matching row's CustomerID is used.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM ConnectBackUnit Where ConnectBackUnitID=@ConnectBackUnitID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID",ids[i]));
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
if ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
k=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
found=true;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
// With no unit row, the ID is reported. In mode 101 both the unit and schedule rows with that ID
// are deleted.
if ( found == false) {
l += "Callback ID "+System.Convert.ToString(ids[i])+" has no matching Callback Record\r\n";
if ( mode == 101 ) {
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From ConnectBackUnit Where ConnectBackUnitID = @ConnectBackUnitID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID",ids[i]));
ENQ();
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From ConnectBackSchedule Where ConnectBackScheduleID = @ConnectBackScheduleID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID",ids[i]));
ENQ();
l += "ConnectBackID-"+System.Convert.ToString(ids[i])+" has been removed from the database\r\n";
} // if mode == 101
} // if found == 0
else {
// This only tests whether the CustomerID exists in Customer; the selected column is never read.
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Customer FROM Customer Where CustomerID=@CustomerID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID",k));
found=false;
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
if ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
// Bingo, found it!!!
found=true;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
if ( found == false )
{
l += "Callback ID "+System.Convert.ToString(ids[i])+" has no matching Customer Record for CustomerID "+System.Convert.ToString(k)+"\r\n";
if ( mode == 101 )
{
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From ConnectBackUnit Where ConnectBackUnitID = @ConnectBackUnitID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID",ids[i]));
ENQ();
TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From ConnectBackSchedule Where ConnectBackScheduleID = @ConnectBackScheduleID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID",ids[i]));
ENQ();
l += "ConnectBack ID "+System.Convert.ToString(ids[i])+" has been removed from the database\r\n";
} // if mode = 101
}
}
}
// l stays empty only if every schedule ID had a unit row whose CustomerID exists in Customer.
if ( l == "" )
{
l="Scanned "+Convert.ToString(counter)+" CallBack records and no problems exist";
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}
else
{
System.Windows.Forms.MessageBox.Show(l,"Duplication-Fragmentation Errors");
}

// Check Orphaned Items
customerid= new int [maxarray];playschedid= new int [maxarray];activityid= new int [maxarray];
playlistid= new int [maxarray];libid= new int [maxarray];notesid= new int [maxarray];
orphid= new int [maxarray];
// j3 totals the orphans across all tables, while z3 is reset before each table and counts only
// that table's orphans.
int j3=0;string t1;
int z1=0,z3=0,z2=0;
// get all the ids from the unit file first
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// Unit is read again, so in mode 101 the comparisons see the rows left after the deletions above.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID, LibraryID, PlayScheduleID, PlayListID, NotesID, ActivityID FROM Unit";
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
customerid[z1]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
libid[z1]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (1);
playschedid[z1]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (2);
playlistid[z1]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (3);
notesid[z1]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (4);
activityid[z1]=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (5);
z1++;
}
TALVONIAStudioDatabaseSqlDataReader.Close();
counter=z1;
j3=0;t1="";
s3="";s4="";

s3="Customer";s4="CustomerID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
// Table and column names are joined from fixed strings set just above; only the ID value is passed
// as a parameter.
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT "+s4+" FROM "+s3;
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
z3=0;
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
z2=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
bool found=false;
// The search has no break and always scans all of the Unit rows.
for ( z1=0;z1<counter;z1++) if ( customerid[z1]==z2) found=true;
if ( found == false ) {
orphid[z3]=z2;z3++;j3++;}
}
TALVONIAStudioDatabaseSqlDataReader.Close();
// The deletes wait until the reader is closed, because the shared connection cannot run another
// command while a SqlDataReader is open on it.
if ( z3 != 0 && mode == 101 )
{
for ( z1=0;z1<z3;z1++)
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM "+s3+" WHERE "+s4+"=@ID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ID",orphid[z1]));
ENQ();
}
}

// Activity rows are checked against Unit.ActivityID in the same way as Customer.
s3="Activity";s4="ActivityID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT "+s4+" FROM "+s3;
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
z3=0;
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
z2=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
bool found=false;
for ( z1=0;z1<counter;z1++) if ( activityid[z1]==z2) found=true;
if ( found == false ) {
orphid[z3]=z2;z3++;j3++;}
}
TALVONIAStudioDatabaseSqlDataReader.Close();
if ( z3 != 0 && mode == 101 )
{
for ( z1=0;z1<z3;z1++)
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM "+s3+" WHERE "+s4+"=@ID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ID",orphid[z1]));
ENQ();
}
}

// Notes rows are checked against Unit.NotesID in the same way.
s3="Notes";s4="NotesID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT "+s4+" FROM "+s3;
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
z3=0;
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
z2=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
bool found=false;
for ( z1=0;z1<counter;z1++) if ( notesid[z1]==z2) found=true;
if ( found == false ) {
orphid[z3]=z2;z3++;j3++;}
}
TALVONIAStudioDatabaseSqlDataReader.Close();
if ( z3 != 0 && mode == 101 )
{
for ( z1=0;z1<z3;z1++)
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM "+s3+" WHERE "+s4+"=@ID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ID",orphid[z1]));
ENQ();
}
}

// All three library tables are checked against the same Unit.LibraryID list.
for ( z=0;z<3;z++)
{
if (z==0 ) s3="Library";if (z==1 ) s3="LoadLibrary";if (z==2 ) s3="ConnectBackLibrary";
if (z==0 ) s4="LibraryID";if (z==1 ) s4="LoadLibraryID";if (z==2 ) s4="ConnectBackLibraryID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT "+s4+" FROM "+s3;
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
z3=0;
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
z2=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
bool found=false;
for ( z1=0;z1<counter;z1++) if ( libid[z1]==z2) found=true;
if ( found == false ) {
orphid[z3]=z2;z3++;j3++;}
}
TALVONIAStudioDatabaseSqlDataReader.Close();
if ( z3 != 0 && mode == 101 )
{
for ( z1=0;z1<z3;z1++)
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM "+s3+" WHERE "+s4+"=@ID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ID",orphid[z1]));
ENQ();
}
}
}

z3=0;
// 3 prefixes × 2 channels × 6 kinds give 36 tables. For example, z=1, y=0, x=2 gives table
// ConnectBackChannelAPlayList2 with column ConnectBackPlayListID.
for ( z=0;z<3;z++)
{
for ( int y=0;y<2;y++)
{
for ( int x=0;x<6;x++)
{
s4=s2=s1="";
if (z==0 ) s4="";if (z==1 ) s4="ConnectBack";if (z==2 ) s4="Load";
if (y==0 ) s2="ChannelA";if (y==1 ) s2="ChannelB";
if (x==0 ) s1="PlayList";if (x==1 ) s1="PlayList1";if (x==2 ) s1="PlayList2";
if (x==3 ) s1="PlayList3";if (x==4 ) s1="PlayList4";if (x==5 ) s1="PlaySchedule";
s3=s4+s2+s1;
// Only x=5 uses a schedule table, and it is checked against playschedid. The five playlist tables
// are checked against playlistid.
if (x==5) s0=s4+"PlayScheduleID"; else s0=s4+"PlayListID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT "+s0+" FROM "+s3;
TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
z3=0;
while ( TALVONIAStudioDatabaseSqlDataReader.Read()) {
z2=TALVONIAStudioDatabaseSqlDataReader.GetInt32 (0);
bool found=false;
if ( x==5 )
	{
	for ( z1=0;z1<counter;z1++) if ( playschedid[z1]==z2) found=true;
	}
	else
	{
	for ( z1=0;z1<counter;z1++) if ( playlistid[z1]==z2) found=true;
	}
if ( found == false ) {
orphid[z3]=z2;z3++;j3++;}
}
TALVONIAStudioDatabaseSqlDataReader.Close();
if ( z3 != 0 && mode == 101 )
{
for ( z1=0;z1<z3;z1++)
{
TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM "+s3+" WHERE "+s0+"=@ID";
TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ID",orphid[z1]));
ENQ();
}
}
} // x
} // y
} // z
// j3 counts the orphans found in both modes. In mode 101 it also equals the number of delete calls
// issued.
if ( j3 != 0 )
{
if ( mode == 101 ) t1 = "Found and Removed"+System.Convert.ToString(j3)+" Orphaned ID entries";
else t1 = "Found "+System.Convert.ToString(j3)+" Orphaned ID entries";
System.Windows.Forms.MessageBox.Show(t1,"Duplication-Fragmentation Errors");
}
System.Windows.Forms.MessageBox.Show("Operations Completed","Duplication-Fragmentation Errors");
}

// Disconnect runs only on the path where Connect succeeded; the failure path is handled by the
// catch block.
Disconnect();

}
// Connect() keeps the server's refusal (a missing database, a failed login) to itself: opening again
// brings it to the catch block.
else TALVONIAStudioDatabaseSqlConnection.Open();

} // try
catch (Exception Ex)
{
// The full exception text, stack included, goes to the log, and the box shows only Ex.Message.
InsertLog("gen",Ex.ToString());
Disconnect();
// In MessageBox.Show(text, caption) the fixed phrase is the body and Ex.Message is the title bar
// text.
if ( mode == 0 ) System.Windows.Forms.MessageBox.Show("Integrity Check Errors",Ex.Message);
if ( mode == 1 ) System.Windows.Forms.MessageBox.Show("Database Repair",Ex.Message);
if ( mode == 2 ) System.Windows.Forms.MessageBox.Show("Database Force Repair",Ex.Message);
// The non-short-circuit | gives the same result as || here, because both sides are plain
// comparisons.
if ( mode == 100 | mode == 101) System.Windows.Forms.MessageBox.Show("Database Record Checking",Ex.Message);
}

}
} // Repair
} // Class
} //nsp
