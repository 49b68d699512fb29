namespace aMPedConfig
{
    /// <summary>
    /// Value type holding one set of layout and display choices; assigning it copies every field,
    /// so changes to a copy don't reach the original.
    /// </summary>
    public struct Settings
    {
        public string theme;
        public string fontSize;
        public string screenSize;
        public string videoSharesLayout;
        public string TVGuideLayout;
        public string BasicHomeLayout;
        public bool legacy;
        public bool backThumb;
        public int BDrop;
        public string listsLayout;
        public bool UseBigCovers;
        public bool UseDateFormat;
        public bool aMPedLogo;
    }
}
