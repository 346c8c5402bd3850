namespace PlayScheduleTab
{
    /// <summary>
    /// Tag of a play list node in the play list tree: the number it was made with and whether
    /// the list plays shuffled.
    /// </summary>
    public class PlaylistTag
    {
        public int Number { get; private set; }
        public bool Shuffle { get; set; }

        public PlaylistTag(int number, bool shuffle)
        {
            Number = number;
            Shuffle = shuffle;
        }
    }
}
