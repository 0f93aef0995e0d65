namespace Obsaro.F6.UI
{
    public static class FlashConstants
    {
        /// <summary>
        /// Size in bytes of each flash transfer block.
        /// </summary>
        public const int FLASH_BUFFER_SIZE = 512;
        /// <summary>
        /// Byte counts of fixed-size items. A uint is 4 bytes, and the header and boot records are
        /// read as little-endian.
        /// </summary>
        public const int UINT_SIZE = 4; // uint = 4 bytes in Little Endian  
        /// <summary>
        /// The package data begins after these header bytes.
        /// </summary>
        public const int PACKAGE_HEADER_SIZE = 120; // package header size = 120 bytes in Little Endian
        public const int PACKAGE_BOOT_SIZE = 24; // Boot package = 24 bytes in Little Endian
    }
}
