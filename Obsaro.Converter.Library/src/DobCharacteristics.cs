/*
 * Base for converters that read one characteristic from an ODBC database and write it into a
 * CharacteristicLibrary; subclasses supply the read and write steps. Each constructor fills one of
 * the two characteristic fields and leaves the other null, while both keep the database handle
 * that subclasses query through PtOdbcDb.
 */
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
  public abstract class DobCharacteristics : ConverterBase
  {

    #region Private Attributes

    private CharacteristicData _characteristicData;

    private F6tCharacteristicData _f6tCharacteristicData;

    private OdbcDb _odbcDb;    

    #endregion

    #region Construtor

    /// <summary>
    /// Used for CharacteristicData sources; only this constructor sets the data that
    /// CheckManufacturer reads.
    /// </summary>
    public DobCharacteristics(CharacteristicData charData, OdbcDb odbcDb)
    {
      _characteristicData = charData;

      _odbcDb = odbcDb;
    }

    /// <summary>
    /// Leaves Characteristic null, so CheckManufacturer throws a NullReferenceException unless
    /// Characteristic is assigned first.
    /// </summary>
    public DobCharacteristics(F6tCharacteristicData f6tCharData, OdbcDb odbcDb)
    {
      _f6tCharacteristicData = f6tCharData;

      _odbcDb = odbcDb;
    }

    #endregion

    #region Public Abstract Methods

    public abstract void ReadFromDb();

    public abstract void WriteToCharacteristicLibrary(
                                     CharacteristicLibrary oCharacteristicLibrary);

    #endregion

    #region Public Methods

    public CharacteristicData Characteristic
    {
      get { return _characteristicData; }
      set { _characteristicData = value; }
    }

    public F6tCharacteristicData F6tCharacteristic
    {
      get { return _f6tCharacteristicData; }
      set { _f6tCharacteristicData = value; }
    }

    public OdbcDb PtOdbcDb
    {
      get { return _odbcDb; }
      set
      {
        _odbcDb = value;
      }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Adds a family named after the manufacturer only when the library has none with that name, so
    /// repeated calls for one manufacturer add it once.
    /// </summary>
    protected void CheckManufacturer(
                           CharacteristicLibrary oCharacteristicLibrary)
    {
      if (!oCharacteristicLibrary.ContainsFamilyNamed(
                                            Characteristic.ManufacturerName))
      {
        // The family is editable only when the record's user name is OBSARO_EDIT; every other user
        // name gives a locked family.
        oCharacteristicLibrary.CharacteristicFamilies.Add(new CharacteristicFamily
        {
          Name = Characteristic.ManufacturerName,
          Locked = Characteristic.UserName != "OBSARO_EDIT"
        });
      }
    }

    #endregion

  }

}
