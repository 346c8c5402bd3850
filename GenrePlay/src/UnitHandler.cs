/*
 * Talks to the unit over framed text commands (SOH, command, CR) and decides whether genre play
 * needs an update. RGM commands read the genre slots, and the one marked "@" is the selected
 * genre. SGM commands set or clear them. CheckGenrePlay and CheckSelectedGenre compare the unit
 * with the database, and UpdateGenrePlay hands the actual rebuild to GenrePlayUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoFen;

namespace GenrePlay
{
    public static class UnitHandler
    {

        const byte PACKET_START = 0x01;
        const byte PACKET_STOP = 0x0D;



        /// <summary>
        /// Returns true when an update is needed: the library is out of line, the unit's genre
        /// differs from the database (or from a pending database change), or a disable is pending.
        /// </summary>
        public static bool CheckGenrePlay(ref NetConnect.DirectConnect DC)
        {

            if (GenrePlayGlobal.IsUnitGenrePlayCapable(DC.Global))
            {

                if (BrinoFen.logclass.UploadDownload)
                {
                    return true;
                }
                

                if (DatabaseMethods.IsGenrePlayEnabled(DC.Global.Unit.SerialNo))
                {
                    //If the play library is correct
                    GenrePlayUnit gpUnit = new GenrePlayUnit(DC);
                    if (!(gpUnit.isGenrePlayLibrarySet(ref DC)))
                    {
                        return true;
                    }
                    else
                    {
                        // GetSelectedGenre returns "ERROR" on failure. The check below skips that
                        // value, so a failed read alone does not ask for an update.
                        string selectedGenre = UnitHandler.GetSelectedGenre(ref DC);
                        DC.Global.Unit.SelectedGenre = DatabaseMethods.GetSelectedGenre(DC.Global.Unit.SerialNo);
                        if (DC.Global.Unit.SelectedGenre != "" && DatabaseMethods.GetSelectedChange(DC.Global.Unit.SerialNo))
                        {
                            if (selectedGenre != DC.Global.Unit.SelectedGenre)
                            {
                                return true;
                            }
                        }

                        if (selectedGenre != DC.Global.Unit.SelectedGenre && selectedGenre != "ERROR")
                        {
                            return true;
                        }
                    }




                }
                else
                {
                    if (DatabaseMethods.GetSelectedChange(DC.Global.Unit.SerialNo))
                    {
                        return true;
                    }
                }


            }

            return false;
        }


        /// <summary>
        /// Returns the name of the genre slot marked "@", or "ERROR" when sending fails, the unit
        /// answers RGM0, or none of slots 1 to 4 is marked.
        /// </summary>
        public static string GetSelectedGenre(ref NetConnect.DirectConnect DC)
        {

            #region Send Command Get Selected Genre
            DC.TxBuffer = Convert.ToChar(PACKET_START).ToString() + "RGM1" + Convert.ToChar(PACKET_STOP).ToString();
            if (!DC.SendCommand(true, true, 0, 5, 5, DC.TxBuffer,0,4))
            {
                DC.StatusMessage = "Communication error-RGM";
                return "ERROR";
            }
            else
            {
                if (DC.RxBuffer.Contains("RGM0"))
                {
                    return "ERROR";
                }

                // Slot 1 is asked again here, since the first RGM1 only checked for RGM0.
                for (int i = 1; i < 5; i++)
                {
                    DC.TxBuffer = Convert.ToChar(PACKET_START).ToString() + "RGM" + i + Convert.ToChar(PACKET_STOP).ToString();
                    if (!DC.SendCommand(true, true, 0, 5, 5, DC.TxBuffer, 0, 4))
                    {
                        DC.StatusMessage = "Communication error-RGM";
                        return "ERROR";
                    }
                    if (DC.RxBuffer.Contains("@"))
                    {
                        // The first 7 characters of the reply (SOH, "RGM", slot, ';', '@') and the
                        // closing CR are dropped, and the rest is taken as the genre name.
                        string tmp = DC.RxBuffer.Substring(7, DC.RxBuffer.Length - 8);
                        return tmp;
                    }
                }
                return "ERROR"; ;

            }
            #endregion
        }

        /// <summary>
        /// Copies the unit's genre into the database, but only when they differ, no database change
        /// is pending (a pending change means the database value must win), and the unit read did
        /// not fail.
        /// </summary>
        public static void CheckSelectedGenre(ref NetConnect.DirectConnect DC)
        {
            if (GenrePlayGlobal.IsUnitGenrePlayCapable(DC.Global))
            {
                if (DatabaseMethods.IsGenrePlayEnabled(DC.Global.Unit.SerialNo))
                {
                    String dbSelectedGenre = DatabaseMethods.GetSelectedGenre(DC.Global.Unit.SerialNo);
                    string unitSelectedGenre = UnitHandler.GetSelectedGenre(ref DC);

                    //If the unit selected genre is not correct, update it.
                    if (unitSelectedGenre != dbSelectedGenre)
                    {
                        if (!DatabaseMethods.GetSelectedChange(DC.Global.Unit.SerialNo))
                        {
                            if (unitSelectedGenre != "ERROR")
                            {

                                DatabaseMethods.UpdateSelectedGenre(DC.Global.Unit.SerialNo, unitSelectedGenre);
                            }
                        }
                    }
                }
            }
        }


        public static bool UpdateGenrePlay(ref NetConnect.DirectConnect DC)
        {
            GenrePlayUnit gpUnit = new GenrePlayUnit(DC);
            return gpUnit.UpdateGenrePlay(ref DC);
        }


        /// <summary>
        /// Clears the unit's genre list with SGM0, then sends playlist indexes 1 to 4 as SGM1 to
        /// SGM4, putting "@" before the selected genre's name. A send failure only sets
        /// StatusMessage and the loop goes on.
        /// </summary>
        public static void SetEnableGenres(ref NetConnect.DirectConnect DC,string selectedGenre)
        {

            DisableGenrePlay(ref DC);
            int genreNumber = 1;
            foreach (BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList pList in DC.Global.ChannelAPlayList.Skip(1).Take(4).ToList<BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList>())
            {
                if (pList.PlayListName != "" && pList.PlayListName != " " && pList.PlayListName != "----")
                {

                    string prefix = "";

                    if (pList.PlayListName == selectedGenre)
                    {
                        prefix = "@";
                    }

                    DC.TxBuffer = Convert.ToChar(PACKET_START).ToString() + "SGM" + genreNumber + ";" + prefix + pList.PlayListName + Convert.ToChar(PACKET_STOP).ToString();
                    if (!DC.SendCommand(true, true, 0, 5, 5, DC.TxBuffer, 0, 4))
                    {
                        DC.StatusMessage = "Communication error-SGM";
                    }
                }
                // Goes up for blank playlists too, so SGM numbers always match playlist positions
                // 1 to 4.
                genreNumber++;
            }
        }

        /// <summary>
        /// SGM0 clears the genre slots. DisableGenrePlay is also the first step of SetEnableGenres.
        /// </summary>
        public static void DisableGenrePlay(ref NetConnect.DirectConnect DC)
        {
            DC.TxBuffer = Convert.ToChar(PACKET_START).ToString() + "SGM0" + Convert.ToChar(PACKET_STOP).ToString();
            if (!DC.SendCommand(true, true, 0, 5, 5, DC.TxBuffer, 0, 4))
            {
                DC.StatusMessage = "Communication error-SGM";
            }
            
        }

    }
}
