/*
 * Saves one quarter of a 1000-slot playlist to SQL Server and offers small helpers for IP strings,
 * resetting array entries and allocating IDs. SetPlayLists picks a table from the form, channel
 * and list numbers. It deletes any stored row for the playlist and stops there if the playlist has
 * no name; otherwise it inserts the playlist ID, number and 250 slot values. Every database step
 * reuses the class's shared TALVONIAStudioDatabaseSqlCommand, and SetPlayLists calls ENQ after
 * each command is prepared. GetNewID reads through the shared reader field and closes it before
 * returning, so the command is free for the next query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoFen;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using iScent2Library;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Writes the slice of playlist Global.ChannelAPlayList[Index] or
        /// Global.ChannelBPlayList[Index] selected by list into its table. It deletes first and
        /// then inserts, so saving the same playlist twice leaves one row rather than two. Saving a
        /// whole 1000-slot playlist takes four calls, with list set to 1 through 4, and each call
        /// touches only its own table.
        /// </summary>
        private void SetPlayLists(int form, int channel, int list, int Index, TALVONIAStudioGlobal Global)
        {
            /*
           * form = 1 : VersionA Playlist
           *      = 2 : VersionB Playlist
           *      = 3 : Loadlist
           *      = 4 : Connectbacklist
           * channel = 0 : channel A
           *         = 1 : channel B
           * list = 1 : list 1 of 4
           *      = 2 : list 2 of 4
           *      = 3 : list 3 of 4
           *      = 4 : list 4 of 4
           */
            string TableName = "";
            // Holds the name of the ID column, which is also used as the name of the SQL parameter
            // that carries the ID.
            string PlayListID = "";
            // Holds the channel letter that is placed into the table name.
            string FormATableName;

            // Loop counter for the 250 slots of one slice.
            int x = 0;

            // Name of the slot parameter currently being built, such as "@PlaySlot1".
            string param = "";
            FormATableName = "";

            // A channel of 0 gives "A", and any other value gives "B". Only 0 and 1 are handled by
            // the parameter blocks below.
            if (channel == 0) FormATableName = "A"; else FormATableName = "B";

            // Form 4 uses the connect-back tables; for example channel 1 with list 2 gives
            // "ConnectBackChannelBPlayList2" and the ID column ConnectBackPlayListID.
            if (form == 4)
            {
                PlayListID = "ConnectBackPlayListID";
                TableName = "ConnectBackChannel" + FormATableName + "PlayList" + Convert.ToString(list);
            }

            // Forms 1 and 2 write to the same tables, so both versions share storage; for example
            // channel 0 with list 1 gives "ChannelAPlayList1".
            if (form == 1 || form == 2)
            {
                TableName = "Channel" + FormATableName + "PlayList" + Convert.ToString(list);
                PlayListID = "PlayListID";
            }

            // Form 3 uses the load tables, for example "LoadChannelAPlayList3", keyed by
            // LoadPlayListID.
            if (form == 3)
            {
                TableName = "LoadChannel" + FormATableName + "PlayList" + Convert.ToString(list);
                PlayListID = "LoadPlayListID";
            }

            /* Delete it if it already exist */

            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            // The table and column names are joined into the text because SQL parameters cannot
            // stand in for identifiers; the key values are still passed as parameters. The row is
            // matched on both the playlist number and the ID.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM " + TableName + " WHERE PlayListNumber = @PlayListNumber and " + PlayListID + " = @" + PlayListID;
            // Index picks the entry in the channel's playlist array; the delete key comes from
            // that same entry.
            if (channel == 0)
            {
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelAPlayList[Index].PlayListNumber));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + PlayListID, Global.ChannelAPlayList[Index].PlayListID));
            }
            if (channel == 1)
            {
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelBPlayList[Index].PlayListNumber));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + PlayListID, Global.ChannelBPlayList[Index].PlayListID));
            }
            // The delete runs before the name check below. As a result, a playlist whose name is
            // blank still loses its stored row and is not written again.
            ENQ();

            /* Don't create it if name isn't entered in the playlist */
            if (channel == 0)
            {
                // The null test comes first so that reading Length never dereferences a null name.
                // Both a null name and an empty name end the call after the delete.
                if (Global.ChannelAPlayList[Index].PlayListName == null) return;
                if (Global.ChannelAPlayList[Index].PlayListName.Length == 0) return;
            }

            if (channel == 1)
            {
                if (Global.ChannelBPlayList[Index].PlayListName == null) return;
                if (Global.ChannelBPlayList[Index].PlayListName.Length == 0) return;
            }

            /* Create the playlist in the database */
            if (list == 1)
            {
                // Slice 1 holds slots 1 to 250. VALUES is positional (ID, number, then the slots),
                // so the table's column order must match this list exactly.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO " + TableName + " VALUES (@" + PlayListID + ", @PlayListNumber, @PlaySlot1, @PlaySlot2, @PlaySlot3, @PlaySlot4, @PlaySlot5, @PlaySlot6, @PlaySlot7, @PlaySlot8, @PlaySlot9, @PlaySlot10, @PlaySlot11, @PlaySlot12, @PlaySlot13, @PlaySlot14, @PlaySlot15, @PlaySlot16, @PlaySlot17, @PlaySlot18, @PlaySlot19, @PlaySlot20, @PlaySlot21, @PlaySlot22, @PlaySlot23, @PlaySlot24, @PlaySlot25, @PlaySlot26, @PlaySlot27, @PlaySlot28, @PlaySlot29, @PlaySlot30, @PlaySlot31, @PlaySlot32, @PlaySlot33, @PlaySlot34, @PlaySlot35, @PlaySlot36, @PlaySlot37, @PlaySlot38, @PlaySlot39, @PlaySlot40, @PlaySlot41, @PlaySlot42, @PlaySlot43, @PlaySlot44, @PlaySlot45, @PlaySlot46, @PlaySlot47, @PlaySlot48, @PlaySlot49, @PlaySlot50, @PlaySlot51, @PlaySlot52, @PlaySlot53, @PlaySlot54, @PlaySlot55, @PlaySlot56, @PlaySlot57, @PlaySlot58, @PlaySlot59, @PlaySlot60, @PlaySlot61, @PlaySlot62, @PlaySlot63, @PlaySlot64, @PlaySlot65, @PlaySlot66, @PlaySlot67, @PlaySlot68, @PlaySlot69, @PlaySlot70, @PlaySlot71, @PlaySlot72, @PlaySlot73, @PlaySlot74, @PlaySlot75, @PlaySlot76, @PlaySlot77, @PlaySlot78, @PlaySlot79, @PlaySlot80, @PlaySlot81, @PlaySlot82, @PlaySlot83, @PlaySlot84, @PlaySlot85, @PlaySlot86, @PlaySlot87, @PlaySlot88, @PlaySlot89, @PlaySlot90, @PlaySlot91, @PlaySlot92, @PlaySlot93, @PlaySlot94, @PlaySlot95, @PlaySlot96, @PlaySlot97, @PlaySlot98, @PlaySlot99, @PlaySlot100, @PlaySlot101, @PlaySlot102, @PlaySlot103, @PlaySlot104, @PlaySlot105, @PlaySlot106, @PlaySlot107, @PlaySlot108, @PlaySlot109, @PlaySlot110, @PlaySlot111, @PlaySlot112, @PlaySlot113, @PlaySlot114, @PlaySlot115, @PlaySlot116, @PlaySlot117, @PlaySlot118, @PlaySlot119, @PlaySlot120, @PlaySlot121, @PlaySlot122, @PlaySlot123, @PlaySlot124, @PlaySlot125, @PlaySlot126, @PlaySlot127, @PlaySlot128, @PlaySlot129, @PlaySlot130, @PlaySlot131, @PlaySlot132, @PlaySlot133, @PlaySlot134, @PlaySlot135, @PlaySlot136, @PlaySlot137, @PlaySlot138, @PlaySlot139, @PlaySlot140, @PlaySlot141, @PlaySlot142, @PlaySlot143, @PlaySlot144, @PlaySlot145, @PlaySlot146, @PlaySlot147, @PlaySlot148, @PlaySlot149, @PlaySlot150, @PlaySlot151, @PlaySlot152, @PlaySlot153, @PlaySlot154, @PlaySlot155, @PlaySlot156, @PlaySlot157, @PlaySlot158, @PlaySlot159, @PlaySlot160, @PlaySlot161, @PlaySlot162, @PlaySlot163, @PlaySlot164, @PlaySlot165, @PlaySlot166, @PlaySlot167, @PlaySlot168, @PlaySlot169, @PlaySlot170, @PlaySlot171, @PlaySlot172, @PlaySlot173, @PlaySlot174, @PlaySlot175, @PlaySlot176, @PlaySlot177, @PlaySlot178, @PlaySlot179, @PlaySlot180, @PlaySlot181, @PlaySlot182, @PlaySlot183, @PlaySlot184, @PlaySlot185, @PlaySlot186, @PlaySlot187, @PlaySlot188, @PlaySlot189, @PlaySlot190, @PlaySlot191, @PlaySlot192, @PlaySlot193, @PlaySlot194, @PlaySlot195, @PlaySlot196, @PlaySlot197, @PlaySlot198, @PlaySlot199, @PlaySlot200, @PlaySlot201, @PlaySlot202, @PlaySlot203, @PlaySlot204, @PlaySlot205, @PlaySlot206, @PlaySlot207, @PlaySlot208, @PlaySlot209, @PlaySlot210, @PlaySlot211, @PlaySlot212, @PlaySlot213, @PlaySlot214, @PlaySlot215, @PlaySlot216, @PlaySlot217, @PlaySlot218, @PlaySlot219, @PlaySlot220, @PlaySlot221, @PlaySlot222, @PlaySlot223, @PlaySlot224, @PlaySlot225, @PlaySlot226, @PlaySlot227, @PlaySlot228, @PlaySlot229, @PlaySlot230, @PlaySlot231, @PlaySlot232, @PlaySlot233, @PlaySlot234, @PlaySlot235, @PlaySlot236, @PlaySlot237, @PlaySlot238, @PlaySlot239, @PlaySlot240, @PlaySlot241, @PlaySlot242, @PlaySlot243, @PlaySlot244, @PlaySlot245, @PlaySlot246, @PlaySlot247, @PlaySlot248, @PlaySlot249, @PlaySlot250)";
            }
            // Slice 2 holds slots 251 to 500 in the same column layout.
            if (list == 2)
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO " + TableName + " VALUES (@" + PlayListID + ", @PlayListNumber, @PlaySlot251, @PlaySlot252, @PlaySlot253, @PlaySlot254, @PlaySlot255, @PlaySlot256, @PlaySlot257, @PlaySlot258, @PlaySlot259, @PlaySlot260, @PlaySlot261, @PlaySlot262, @PlaySlot263, @PlaySlot264, @PlaySlot265, @PlaySlot266, @PlaySlot267, @PlaySlot268, @PlaySlot269, @PlaySlot270, @PlaySlot271, @PlaySlot272, @PlaySlot273, @PlaySlot274, @PlaySlot275, @PlaySlot276, @PlaySlot277, @PlaySlot278, @PlaySlot279, @PlaySlot280, @PlaySlot281, @PlaySlot282, @PlaySlot283, @PlaySlot284, @PlaySlot285, @PlaySlot286, @PlaySlot287, @PlaySlot288, @PlaySlot289, @PlaySlot290, @PlaySlot291, @PlaySlot292, @PlaySlot293, @PlaySlot294, @PlaySlot295, @PlaySlot296, @PlaySlot297, @PlaySlot298, @PlaySlot299, @PlaySlot300, @PlaySlot301, @PlaySlot302, @PlaySlot303, @PlaySlot304, @PlaySlot305, @PlaySlot306, @PlaySlot307, @PlaySlot308, @PlaySlot309, @PlaySlot310, @PlaySlot311, @PlaySlot312, @PlaySlot313, @PlaySlot314, @PlaySlot315, @PlaySlot316, @PlaySlot317, @PlaySlot318, @PlaySlot319, @PlaySlot320, @PlaySlot321, @PlaySlot322, @PlaySlot323, @PlaySlot324, @PlaySlot325, @PlaySlot326, @PlaySlot327, @PlaySlot328, @PlaySlot329, @PlaySlot330, @PlaySlot331, @PlaySlot332, @PlaySlot333, @PlaySlot334, @PlaySlot335, @PlaySlot336, @PlaySlot337, @PlaySlot338, @PlaySlot339, @PlaySlot340, @PlaySlot341, @PlaySlot342, @PlaySlot343, @PlaySlot344, @PlaySlot345, @PlaySlot346, @PlaySlot347, @PlaySlot348, @PlaySlot349, @PlaySlot350, @PlaySlot351, @PlaySlot352, @PlaySlot353, @PlaySlot354, @PlaySlot355, @PlaySlot356, @PlaySlot357, @PlaySlot358, @PlaySlot359, @PlaySlot360, @PlaySlot361, @PlaySlot362, @PlaySlot363, @PlaySlot364, @PlaySlot365, @PlaySlot366, @PlaySlot367, @PlaySlot368, @PlaySlot369, @PlaySlot370, @PlaySlot371, @PlaySlot372, @PlaySlot373, @PlaySlot374, @PlaySlot375, @PlaySlot376, @PlaySlot377, @PlaySlot378, @PlaySlot379, @PlaySlot380, @PlaySlot381, @PlaySlot382, @PlaySlot383, @PlaySlot384, @PlaySlot385, @PlaySlot386, @PlaySlot387, @PlaySlot388, @PlaySlot389, @PlaySlot390, @PlaySlot391, @PlaySlot392, @PlaySlot393, @PlaySlot394, @PlaySlot395, @PlaySlot396, @PlaySlot397, @PlaySlot398, @PlaySlot399, @PlaySlot400, @PlaySlot401, @PlaySlot402, @PlaySlot403, @PlaySlot404, @PlaySlot405, @PlaySlot406, @PlaySlot407, @PlaySlot408, @PlaySlot409, @PlaySlot410, @PlaySlot411, @PlaySlot412, @PlaySlot413, @PlaySlot414, @PlaySlot415, @PlaySlot416, @PlaySlot417, @PlaySlot418, @PlaySlot419, @PlaySlot420, @PlaySlot421, @PlaySlot422, @PlaySlot423, @PlaySlot424, @PlaySlot425, @PlaySlot426, @PlaySlot427, @PlaySlot428, @PlaySlot429, @PlaySlot430, @PlaySlot431, @PlaySlot432, @PlaySlot433, @PlaySlot434, @PlaySlot435, @PlaySlot436, @PlaySlot437, @PlaySlot438, @PlaySlot439, @PlaySlot440, @PlaySlot441, @PlaySlot442, @PlaySlot443, @PlaySlot444, @PlaySlot445, @PlaySlot446, @PlaySlot447, @PlaySlot448, @PlaySlot449, @PlaySlot450, @PlaySlot451, @PlaySlot452, @PlaySlot453, @PlaySlot454, @PlaySlot455, @PlaySlot456, @PlaySlot457, @PlaySlot458, @PlaySlot459, @PlaySlot460, @PlaySlot461, @PlaySlot462, @PlaySlot463, @PlaySlot464, @PlaySlot465, @PlaySlot466, @PlaySlot467, @PlaySlot468, @PlaySlot469, @PlaySlot470, @PlaySlot471, @PlaySlot472, @PlaySlot473, @PlaySlot474, @PlaySlot475, @PlaySlot476, @PlaySlot477, @PlaySlot478, @PlaySlot479, @PlaySlot480, @PlaySlot481, @PlaySlot482, @PlaySlot483, @PlaySlot484, @PlaySlot485, @PlaySlot486, @PlaySlot487, @PlaySlot488, @PlaySlot489, @PlaySlot490, @PlaySlot491, @PlaySlot492, @PlaySlot493, @PlaySlot494, @PlaySlot495, @PlaySlot496, @PlaySlot497, @PlaySlot498, @PlaySlot499, @PlaySlot500)";
            }
            // Slice 3 holds slots 501 to 750.
            if (list == 3)
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO " + TableName + " VALUES (@" + PlayListID + ", @PlayListNumber, @PlaySlot501, @PlaySlot502, @PlaySlot503, @PlaySlot504, @PlaySlot505, @PlaySlot506, @PlaySlot507, @PlaySlot508, @PlaySlot509, @PlaySlot510, @PlaySlot511, @PlaySlot512, @PlaySlot513, @PlaySlot514, @PlaySlot515, @PlaySlot516, @PlaySlot517, @PlaySlot518, @PlaySlot519, @PlaySlot520, @PlaySlot521, @PlaySlot522, @PlaySlot523, @PlaySlot524, @PlaySlot525, @PlaySlot526, @PlaySlot527, @PlaySlot528, @PlaySlot529, @PlaySlot530, @PlaySlot531, @PlaySlot532, @PlaySlot533, @PlaySlot534, @PlaySlot535, @PlaySlot536, @PlaySlot537, @PlaySlot538, @PlaySlot539, @PlaySlot540, @PlaySlot541, @PlaySlot542, @PlaySlot543, @PlaySlot544, @PlaySlot545, @PlaySlot546, @PlaySlot547, @PlaySlot548, @PlaySlot549, @PlaySlot550, @PlaySlot551, @PlaySlot552, @PlaySlot553, @PlaySlot554, @PlaySlot555, @PlaySlot556, @PlaySlot557, @PlaySlot558, @PlaySlot559, @PlaySlot560, @PlaySlot561, @PlaySlot562, @PlaySlot563, @PlaySlot564, @PlaySlot565, @PlaySlot566, @PlaySlot567, @PlaySlot568, @PlaySlot569, @PlaySlot570, @PlaySlot571, @PlaySlot572, @PlaySlot573, @PlaySlot574, @PlaySlot575, @PlaySlot576, @PlaySlot577, @PlaySlot578, @PlaySlot579, @PlaySlot580, @PlaySlot581, @PlaySlot582, @PlaySlot583, @PlaySlot584, @PlaySlot585, @PlaySlot586, @PlaySlot587, @PlaySlot588, @PlaySlot589, @PlaySlot590, @PlaySlot591, @PlaySlot592, @PlaySlot593, @PlaySlot594, @PlaySlot595, @PlaySlot596, @PlaySlot597, @PlaySlot598, @PlaySlot599, @PlaySlot600, @PlaySlot601, @PlaySlot602, @PlaySlot603, @PlaySlot604, @PlaySlot605, @PlaySlot606, @PlaySlot607, @PlaySlot608, @PlaySlot609, @PlaySlot610, @PlaySlot611, @PlaySlot612, @PlaySlot613, @PlaySlot614, @PlaySlot615, @PlaySlot616, @PlaySlot617, @PlaySlot618, @PlaySlot619, @PlaySlot620, @PlaySlot621, @PlaySlot622, @PlaySlot623, @PlaySlot624, @PlaySlot625, @PlaySlot626, @PlaySlot627, @PlaySlot628, @PlaySlot629, @PlaySlot630, @PlaySlot631, @PlaySlot632, @PlaySlot633, @PlaySlot634, @PlaySlot635, @PlaySlot636, @PlaySlot637, @PlaySlot638, @PlaySlot639, @PlaySlot640, @PlaySlot641, @PlaySlot642, @PlaySlot643, @PlaySlot644, @PlaySlot645, @PlaySlot646, @PlaySlot647, @PlaySlot648, @PlaySlot649, @PlaySlot650, @PlaySlot651, @PlaySlot652, @PlaySlot653, @PlaySlot654, @PlaySlot655, @PlaySlot656, @PlaySlot657, @PlaySlot658, @PlaySlot659, @PlaySlot660, @PlaySlot661, @PlaySlot662, @PlaySlot663, @PlaySlot664, @PlaySlot665, @PlaySlot666, @PlaySlot667, @PlaySlot668, @PlaySlot669, @PlaySlot670, @PlaySlot671, @PlaySlot672, @PlaySlot673, @PlaySlot674, @PlaySlot675, @PlaySlot676, @PlaySlot677, @PlaySlot678, @PlaySlot679, @PlaySlot680, @PlaySlot681, @PlaySlot682, @PlaySlot683, @PlaySlot684, @PlaySlot685, @PlaySlot686, @PlaySlot687, @PlaySlot688, @PlaySlot689, @PlaySlot690, @PlaySlot691, @PlaySlot692, @PlaySlot693, @PlaySlot694, @PlaySlot695, @PlaySlot696, @PlaySlot697, @PlaySlot698, @PlaySlot699, @PlaySlot700, @PlaySlot701, @PlaySlot702, @PlaySlot703, @PlaySlot704, @PlaySlot705, @PlaySlot706, @PlaySlot707, @PlaySlot708, @PlaySlot709, @PlaySlot710, @PlaySlot711, @PlaySlot712, @PlaySlot713, @PlaySlot714, @PlaySlot715, @PlaySlot716, @PlaySlot717, @PlaySlot718, @PlaySlot719, @PlaySlot720, @PlaySlot721, @PlaySlot722, @PlaySlot723, @PlaySlot724, @PlaySlot725, @PlaySlot726, @PlaySlot727, @PlaySlot728, @PlaySlot729, @PlaySlot730, @PlaySlot731, @PlaySlot732, @PlaySlot733, @PlaySlot734, @PlaySlot735, @PlaySlot736, @PlaySlot737, @PlaySlot738, @PlaySlot739, @PlaySlot740, @PlaySlot741, @PlaySlot742, @PlaySlot743, @PlaySlot744, @PlaySlot745, @PlaySlot746, @PlaySlot747, @PlaySlot748, @PlaySlot749, @PlaySlot750)";
            }
            // Slice 4 holds slots 751 to 1000. If list is outside 1 to 4, CommandText still holds
            // the DELETE text at this point.
            if (list == 4)
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO " + TableName + " VALUES (@" + PlayListID + ", @PlayListNumber, @PlaySlot751, @PlaySlot752, @PlaySlot753, @PlaySlot754, @PlaySlot755, @PlaySlot756, @PlaySlot757, @PlaySlot758, @PlaySlot759, @PlaySlot760, @PlaySlot761, @PlaySlot762, @PlaySlot763, @PlaySlot764, @PlaySlot765, @PlaySlot766, @PlaySlot767, @PlaySlot768, @PlaySlot769, @PlaySlot770, @PlaySlot771, @PlaySlot772, @PlaySlot773, @PlaySlot774, @PlaySlot775, @PlaySlot776, @PlaySlot777, @PlaySlot778, @PlaySlot779, @PlaySlot780, @PlaySlot781, @PlaySlot782, @PlaySlot783, @PlaySlot784, @PlaySlot785, @PlaySlot786, @PlaySlot787, @PlaySlot788, @PlaySlot789, @PlaySlot790, @PlaySlot791, @PlaySlot792, @PlaySlot793, @PlaySlot794, @PlaySlot795, @PlaySlot796, @PlaySlot797, @PlaySlot798, @PlaySlot799, @PlaySlot800, @PlaySlot801, @PlaySlot802, @PlaySlot803, @PlaySlot804, @PlaySlot805, @PlaySlot806, @PlaySlot807, @PlaySlot808, @PlaySlot809, @PlaySlot810, @PlaySlot811, @PlaySlot812, @PlaySlot813, @PlaySlot814, @PlaySlot815, @PlaySlot816, @PlaySlot817, @PlaySlot818, @PlaySlot819, @PlaySlot820, @PlaySlot821, @PlaySlot822, @PlaySlot823, @PlaySlot824, @PlaySlot825, @PlaySlot826, @PlaySlot827, @PlaySlot828, @PlaySlot829, @PlaySlot830, @PlaySlot831, @PlaySlot832, @PlaySlot833, @PlaySlot834, @PlaySlot835, @PlaySlot836, @PlaySlot837, @PlaySlot838, @PlaySlot839, @PlaySlot840, @PlaySlot841, @PlaySlot842, @PlaySlot843, @PlaySlot844, @PlaySlot845, @PlaySlot846, @PlaySlot847, @PlaySlot848, @PlaySlot849, @PlaySlot850, @PlaySlot851, @PlaySlot852, @PlaySlot853, @PlaySlot854, @PlaySlot855, @PlaySlot856, @PlaySlot857, @PlaySlot858, @PlaySlot859, @PlaySlot860, @PlaySlot861, @PlaySlot862, @PlaySlot863, @PlaySlot864, @PlaySlot865, @PlaySlot866, @PlaySlot867, @PlaySlot868, @PlaySlot869, @PlaySlot870, @PlaySlot871, @PlaySlot872, @PlaySlot873, @PlaySlot874, @PlaySlot875, @PlaySlot876, @PlaySlot877, @PlaySlot878, @PlaySlot879, @PlaySlot880, @PlaySlot881, @PlaySlot882, @PlaySlot883, @PlaySlot884, @PlaySlot885, @PlaySlot886, @PlaySlot887, @PlaySlot888, @PlaySlot889, @PlaySlot890, @PlaySlot891, @PlaySlot892, @PlaySlot893, @PlaySlot894, @PlaySlot895, @PlaySlot896, @PlaySlot897, @PlaySlot898, @PlaySlot899, @PlaySlot900, @PlaySlot901, @PlaySlot902, @PlaySlot903, @PlaySlot904, @PlaySlot905, @PlaySlot906, @PlaySlot907, @PlaySlot908, @PlaySlot909, @PlaySlot910, @PlaySlot911, @PlaySlot912, @PlaySlot913, @PlaySlot914, @PlaySlot915, @PlaySlot916, @PlaySlot917, @PlaySlot918, @PlaySlot919, @PlaySlot920, @PlaySlot921, @PlaySlot922, @PlaySlot923, @PlaySlot924, @PlaySlot925, @PlaySlot926, @PlaySlot927, @PlaySlot928, @PlaySlot929, @PlaySlot930, @PlaySlot931, @PlaySlot932, @PlaySlot933, @PlaySlot934, @PlaySlot935, @PlaySlot936, @PlaySlot937, @PlaySlot938, @PlaySlot939, @PlaySlot940, @PlaySlot941, @PlaySlot942, @PlaySlot943, @PlaySlot944, @PlaySlot945, @PlaySlot946, @PlaySlot947, @PlaySlot948, @PlaySlot949, @PlaySlot950, @PlaySlot951, @PlaySlot952, @PlaySlot953, @PlaySlot954, @PlaySlot955, @PlaySlot956, @PlaySlot957, @PlaySlot958, @PlaySlot959, @PlaySlot960, @PlaySlot961, @PlaySlot962, @PlaySlot963, @PlaySlot964, @PlaySlot965, @PlaySlot966, @PlaySlot967, @PlaySlot968, @PlaySlot969, @PlaySlot970, @PlaySlot971, @PlaySlot972, @PlaySlot973, @PlaySlot974, @PlaySlot975, @PlaySlot976, @PlaySlot977, @PlaySlot978, @PlaySlot979, @PlaySlot980, @PlaySlot981, @PlaySlot982, @PlaySlot983, @PlaySlot984, @PlaySlot985, @PlaySlot986, @PlaySlot987, @PlaySlot988, @PlaySlot989, @PlaySlot990, @PlaySlot991, @PlaySlot992, @PlaySlot993, @PlaySlot994, @PlaySlot995, @PlaySlot996, @PlaySlot997, @PlaySlot998, @PlaySlot999, @PlaySlot1000)";
            }

            // Removes the delete's two parameters so that the insert binds a fresh set whose names
            // match the placeholders above.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            if (channel == 0)
            {
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                // The ID and number are bound again from the same entry, so the inserted row
                // carries the same key the delete just used.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + PlayListID, Global.ChannelAPlayList[Index].PlayListID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelAPlayList[Index].PlayListNumber));
                if (list == 1)
                {
                    // x runs from 0 to 249; slot parameter x+1 receives array element x, so
                    // PlaySlot[0] becomes @PlaySlot1.
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1));
                        // The array is allocated as UInt16, and the cast turns each value into a
                        // signed 16-bit value. Values from 0 to 32767 keep their number.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelAPlayList[Index].PlaySlot[x]));
                    }
                }
                if (list == 2)
                {
                    for (x = 0; x < 250; x++)
                    {
                        // The offset of 250 applies to both the name and the index; for example
                        // x=0 gives "@PlaySlot251" bound to PlaySlot[250].
                        param = "@PlaySlot" + Convert.ToString((x + 1 + 250));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelAPlayList[Index].PlaySlot[x + 250]));
                    }
                }
                if (list == 3)
                {
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1 + 500));
                        // With x=249 this binds "@PlaySlot750" to PlaySlot[749], the last element
                        // of slice 3.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelAPlayList[Index].PlaySlot[x + 500]));
                    }
                }
                if (list == 4)
                {
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1 + 750));
                        // With x=249 this binds "@PlaySlot1000" to PlaySlot[999], the last of the
                        // 1000 elements.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelAPlayList[Index].PlaySlot[x + 750]));
                    }
                }
                // ENQ is called with the insert text and the 252 parameters in place.
                ENQ();
            }

            // Channel B follows the same slot mapping as channel A but reads from
            // ChannelBPlayList.
            if (channel == 1)
            {
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + PlayListID, Global.ChannelBPlayList[Index].PlayListID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelBPlayList[Index].PlayListNumber));
                if (list == 1)
                {
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelBPlayList[Index].PlaySlot[x]));
                    }
                }
                if (list == 2)
                {
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1 + 250));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelBPlayList[Index].PlaySlot[x + 250]));
                    }
                }
                if (list == 3)
                {
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1 + 500));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelBPlayList[Index].PlaySlot[x + 500]));
                    }
                }
                if (list == 4)
                {
                    for (x = 0; x < 250; x++)
                    {
                        param = "@PlaySlot" + Convert.ToString((x + 1 + 750));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(param, (short)Global.ChannelBPlayList[Index].PlaySlot[x + 750]));
                    }
                }
                ENQ();
            }
        }

        private string IPValidate(string ip)
        {
            // Convert.ToString on the char '\0' gives a one-character string, so a value padded
            // with NUL characters, such as one taken from a fixed-size buffer, still passes.
            List<string> Valid = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", ".", Convert.ToString('\0') };
            string temp;
            // The fallback value returned for null input or for any character outside the list.
            string returnip = "0.0.0.0";

            if (ip == null) return returnip;

            for (int i = 0; i < ip.Length; i++)
            {
                // Takes one character at a time as a string so that it can be compared with the
                // string entries in Valid.
                temp = ip.Substring(i, 1);
                if (Valid.Contains(temp) == false)
                {
                    // The first character outside the list ends the scan; the characters after it
                    // are not examined.
                    return returnip;
                }
            }

            return ip;
        }

        /// <summary>
        /// Resets playlist entry i to an empty state: no slots used, ID and number 0, and an empty
        /// name. i must be a valid index into playlistArray. An empty name is treated as blank by
        /// SetPlayLists, so saving this entry deletes its row without writing a new one.
        /// </summary>
        private void ClearExtraPlaylists(int i, TALVONIAStudioGlobal.TALVONIAStudioPlayList[] playlistArray)
        {
            playlistArray[i].Entries = 0;
            playlistArray[i].PlayListID = 0;
            playlistArray[i].PlayListName = "";
            playlistArray[i].PlayListNumber = 0;
            // A new 1000-element array replaces the old one instead of zeroing it, so this entry
            // stops sharing its slots with any other holder of the previous array. The size
            // matches the four 250-slot slices used by SetPlayLists.
            playlistArray[i].PlaySlot = new UInt16[1000];
            playlistArray[i].Type = 0;
        }

        /// <summary>
        /// Resets schedule entry i by setting every numeric field, including each start and stop
        /// date and time part, to 0 and setting Repeat to false. i must be a valid index into
        /// scheduleArray.
        /// </summary>
        private void ClearExtraSchedules(int i, TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[] scheduleArray)
        {
            scheduleArray[i].PlayScheduleID = 0;
            scheduleArray[i].PlayScheduleNumber = 0;
            scheduleArray[i].Type = 0;
            scheduleArray[i].DayOfWeek = 0;
            scheduleArray[i].DayOfMonth = 0;
            scheduleArray[i].StartMonth = 0;
            scheduleArray[i].StartDay = 0;
            scheduleArray[i].StartYear = 0;
            scheduleArray[i].StartHours = 0;
            scheduleArray[i].StartMinutes = 0;
            scheduleArray[i].StartSeconds = 0;
            scheduleArray[i].StopMonth = 0;
            scheduleArray[i].StopDay = 0;
            scheduleArray[i].StopYear = 0;
            scheduleArray[i].StopHours = 0;
            scheduleArray[i].StopMinutes = 0;
            scheduleArray[i].StopSeconds = 0;
            scheduleArray[i].Repeat = false;
            scheduleArray[i].RepeatCount = 0;
            scheduleArray[i].Interval = 0;
            scheduleArray[i].Action = 0;
        }

        /// <summary>
        /// Finds the largest ActivityID (type 0) or LibraryID (type 1) in the Unit table and
        /// returns that value plus one. If the table is empty, or type is neither 0 nor 1, RetVal
        /// stays 0 and the result is 1. Because RetVal starts at 0, stored negative values never
        /// lower the result below 1.
        /// </summary>
        private int GetNewID(int type)
        {
            /* Type 0 = New ActivityID
             * Type 1 = New LibraryID */

            int RetVal = 0;
            // Holds the value of the current row so that it can be compared with the largest value
            // found so far.
            int TempVal = 0;

            if (type == 0)
            {
                // Reads every row and finds the maximum in code; for example, IDs 3, 7 and 5 leave
                // RetVal at 7, and the method returns 8.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID FROM Unit";
                // GetInt32 expects an int column; a NULL in this column makes it throw instead of
                // being skipped.
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    TempVal = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    if (TempVal > RetVal) RetVal = TempVal;
                }
                // The reader is closed so that the shared command and connection can run the next
                // statement; without multiple active result sets, SqlClient allows only one open
                // reader per connection.
                TALVONIAStudioDatabaseSqlDataReader.Close();
            }

            if (type == 1)
            {
                // Same scan as for activities, but over the LibraryID column of the same table.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LibraryID FROM Unit";
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    TempVal = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    if (TempVal > RetVal) RetVal = TempVal;
                }
                // Closed here for the same reason as the activity reader above.
                TALVONIAStudioDatabaseSqlDataReader.Close();
            }

            // Adds one to the largest value found so that the new ID is greater than every ID read
            // from the table.
            return (RetVal + 1);
        }
    }
}
