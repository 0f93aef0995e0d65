/*
 * Builds prefault records from a database row or an XML element, in two forms that share loading
 * through PrefaultDataBase. Each LoadFromDataRow reads its own columns by position through the
 * shared Idx cursor and calls the base load in the middle. Each LoadFromXml reads values by name
 * around the base call. Both constructors load at once. A null row leaves the starting values:
 * int.MinValue, DateTime.MinValue or an empty string.
 */
using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class PrefaultData : PrefaultDataBase
    {
        #region Constructors
        public PrefaultData( DataRow row )
        {
            LoadFromDataRow( row );
        }

        public PrefaultData( XmlElement oPrefaultElement )
        {
            LoadFromXml( oPrefaultElement );
        }
        #endregion

        #region data members
        private int _prefaultId = int.MinValue;
        private int _macroId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;
        #endregion

        #region Properties
        public int PrefaultId
        {
            get { return _prefaultId; }
            set { _prefaultId = value; }
        }

        public int MacroId
        {
            get { return _macroId; }
            set { _macroId = value; }
        }
     

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Columns 0 and 1 give the prefault and macro ids. The base load then reads from Idx. The
        /// user name and time stamp come from the two positions after wherever Idx stands once the
        /// base returns, so the base decides where they sit.
        /// </summary>
        public override void LoadFromDataRow( DataRow row )
        {
            if ( row != null )
            {
                Idx = 0;
                _prefaultId = ReadRowInt( row, Idx );
                Idx++;
                _macroId = ReadRowInt( row, Idx );

                base.LoadFromDataRow( row );

                Idx++;
                // DefaultUserName is passed in as the replacement value for this column.
                _userName = ReadOrReplaceRowString( row, Idx, DefaultUserName, true );
                Idx++;
                _timeStamp = ReadRowDateTime( row, Idx );
            }
        }

        /// <summary>
        /// Reads go by name, so their order does not depend on the XML layout.
        /// </summary>
        public override void LoadFromXml( XmlElement oPrefaultElement )
        {
            _prefaultId = ReadXmlInt( oPrefaultElement, "prefaultId" );
            _macroId = ReadXmlInt( oPrefaultElement, "macroId" );

            base.LoadFromXml( oPrefaultElement );
            _userName = ReadXmlString( oPrefaultElement, "userName" ); 
            _timeStamp = ReadXmlDateTime( oPrefaultElement, "timeStamp" );            
        }
        #endregion
    }

    public class SummaryPrefaultData : PrefaultDataBase
    {
        #region Constructors
        public SummaryPrefaultData( DataRow row )
        {
            LoadFromDataRow( row );
        }
        public SummaryPrefaultData( XmlElement oNode )
        {
            LoadFromXml( oNode );
        }
        #endregion

        #region Properties
        public int TestResultId
        {
            get { return _testResultId; }
            set { _testResultId = value; }
        }
        #endregion

        #region Data members
        private int _testResultId = int.MinValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Only column 0 is read here, and Idx is left on it. This matches PrefaultData, where Idx
        /// stands on the last column read (1) when the base load starts.
        /// </summary>
        public override void LoadFromDataRow( DataRow row )
        {
            if ( row != null )
            {
                Idx = 0;
                _testResultId = ReadRowInt( row, Idx );

                base.LoadFromDataRow( row );
            }
        }

        public override void LoadFromXml( XmlElement oPrefaultElement )
        {
            _testResultId = ReadXmlInt( oPrefaultElement, "testResultId" );

            base.LoadFromXml( oPrefaultElement );
        }
        #endregion
    }
}
