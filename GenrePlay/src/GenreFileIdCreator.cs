using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace GenrePlay
{
    //short file id creator
    public static class GenreFileIdCreator
    {
        //lists to check if ID taken
        private static Dictionary<string, List<string>> GenrePaths = new Dictionary<string, List<string>>();
        /// <summary>
        /// GenrePaths and GenreIDs are parallel lists per genre: the path at index i was given the
        /// ID at index i. RemoveID relies on that pairing.
        /// </summary>
        private static Dictionary<string, List<string>> GenreIDs = new Dictionary<string, List<string>>();

        /// <summary>
        /// Holds every ID issued across all genres, so an ID is unique library-wide and not just
        /// within one genre.
        /// </summary>
        private static List<string> IDs = new List<string>();

        //gets the ID to use for the selected filePath
        public static string GetID(string path, string Genre)
        {
            // The caches load lazily from the database on first use. A library with no genres will
            // reload on every call until some genre is added.
            if (GenrePaths.Count == 0)
            {
                FillGenreIDs();
            }

            if (!GenrePaths.ContainsKey(Genre))
            {
                GenrePaths.Add(Genre, new List<string>());
                GenreIDs.Add(Genre, new List<string>());
            }

            //need to check if path exists in the Genre library list
            if (GenrePaths[Genre].Contains(path))
            {
                // "FE" is returned instead of an ID when the path already sits in this genre, and
                // nothing is recorded.
                return "FE";
            }

            return GetShortFileName(path, Genre);
        }

        //removes a genre from the lists
        public static void RemoveGenre(string genre)
        {
            if (GenrePaths.Keys.Contains(genre))
                GenrePaths.Remove(genre);

            if(GenreIDs.Keys.Contains(genre))
            {
                foreach (string s in GenreIDs[genre])
                {
                    if (IDs.Contains(s))
                        IDs.Remove(s);
                }

                GenreIDs.Remove(genre);
            }
        }

        //removes an ID and associated path from the library
        public static void RemoveID(string ID, string Genre)
        {
            // The ID's index is looked up before the ID is removed from GenreIDs, so this order
            // must stay. If the ID is absent, IndexOf gives -1 and RemoveAt throws.
            if (GenrePaths.ContainsKey(Genre))
                GenrePaths[Genre].RemoveAt(GenreIDs[Genre].IndexOf(ID));

            if (GenreIDs.ContainsKey(Genre))
                GenreIDs[Genre].Remove(ID);

            IDs.Remove(ID);
        }

        //fills up the GenrePaths and GenreIDs lists from the database
        private static void FillGenreIDs()
        {
            //get genre list
            List<string> loadedGenres = DatabaseMethods.GetGenres();
            foreach (string g in loadedGenres)
            {
                GenrePaths.Add(g, new List<string>());
                GenreIDs.Add(g, new List<string>());
            }

            //fill lists
            Dictionary<string, List<GenrePlayLibFile>> _library = DatabaseMethods.GetGenreLibrary();

            foreach (KeyValuePair<string, List<GenrePlayLibFile>> g in _library)
            {
                foreach (GenrePlayLibFile file in g.Value)
                {
                    // Duplicate paths within a genre are skipped so the two lists stay aligned.
                    // This assumes every library genre is also in GetGenres, or the indexer
                    // throws.
                    if (!GenrePaths[g.Key].Contains(file.Path))
                    {
                        GenrePaths[g.Key].Add(file.Path);
                        GenreIDs[g.Key].Add(file.ID);
                        IDs.Add(file.ID);
                    }
                }
            }
        }

        //creates a short file name (like dos)
        private static string GetShortFileName(string path, string Genre)
        {
            //clean the name and trim to 8 + ext
            string curId = CleanName(path);

            if (!IDs.Contains(curId))
            {
                IDs.Add(curId);
                GenrePaths[Genre].Add(path);
                GenreIDs[Genre].Add(curId);
                return curId;
            }
            else
            {
                // On a collision the "~1" form is tried first. If that is also taken, the name
                // falls back to a four-character prefix plus four random hex digits.
                if (!IDs.Contains(ChangeID(curId, 0)))
                {
                    curId = ChangeID(curId, 0);
                    IDs.Add(curId);
                    GenrePaths[Genre].Add(path);
                    GenreIDs[Genre].Add(curId);
                    return curId;
                }
                else
                {
                    // The path is passed here, not curId, so CleanName starts again from the file
                    // name.
                    curId = ChangeID(path, 1);
                    IDs.Add(curId);
                    GenrePaths[Genre].Add(path);
                    GenreIDs[Genre].Add(curId);
                    return curId;
                }
            }
        }

        //changes the current file id to an un-taken one
        private static string ChangeID(string curID, byte type)
        {
            //full change always happens if here
            if (type == 1)
            {
                // The loop runs until the random suffix misses every issued ID. Each pass draws a
                // new GUID, so it ends once a free one turns up.
                while (true)
                {
                    string cleaned = CleanName(curID);
                    string newguid = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 4);
                    cleaned = cleaned.Substring(0, 4) + newguid.ToUpper();

                    if (!IDs.Contains(cleaned))
                    {
                        return cleaned;
                    }
                }
            }
            else
            {
                // CleanName always returns exactly 8 characters, so Substring(0, 6) is safe. For
                // example, "ABCDEFGH" becomes "ABCDEF~1".
                curID = curID.Substring(0, 6);
                curID = curID.Insert(6, "~1");
                return curID;
            }
        }

        //cleans the file name to remove any invalid chars and trims to 8 or adds padding if less
        private static string CleanName(string name)
        {
            //remove ext and trim
            name = Path.GetFileNameWithoutExtension(name);

            //remove invalid chars
            for (int n = name.Length - 1; n > -1; n--)
            {
                // Only letters and digits are kept. The loop walks backward so that removing a
                // character does not shift the indexes still to be checked.
                if (!Char.IsLetter(name[n]) && !Char.IsNumber(name[n]))
                {
                    name = name.Remove(n, 1);
                }
            }

            //populate
            if (name.Length > 8) { name = name.Substring(0, 8); }
            else if (name.Length < 8) { name = name.PadRight(8, '0'); }

            // A name is trimmed or padded to exactly 8 characters. For example, "my song.mp3"
            // becomes "MYSONG00".
            name = name.ToUpper();
            return name;
        }
    }
}
