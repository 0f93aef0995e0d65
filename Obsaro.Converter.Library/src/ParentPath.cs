using System;


namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This class is used to hold parent hierarchy ids and names (G1, GZ1, JFD, etc) corresponding to the
    /// ProtSuite Zone ids and names, for advanced nameplate corrections
    /// </summary>
    public class ParentPath
    {
        /// <summary>
        /// int.MinValue marks an id or level that has not been assigned, so a real value of 0 can
        /// still be told apart from an unset one.
        /// </summary>
        private int _id = int.MinValue;
        private int _level = int.MinValue;
        /// <summary>
        /// Strings start empty rather than null so nameplate text can be built from them without
        /// null checks.
        /// </summary>
        private string _name = string.Empty;
        private string _AssetNumber = string.Empty;        

        public ParentPath()
        {
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string AssetNumber
        {
            get
            {
                return _AssetNumber;
            }
            set
            {
                _AssetNumber = value;
            }
        }
    }
}
