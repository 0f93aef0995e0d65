/*
 * Holds the instruments found in a setup, with box and satellite details, and answers lookups over
 * them: which instrument carries a given source symbol and which one is the master. The master
 * lookup feeds the two source properties, which turn the master's source symbols into
 * ELogicalNames through LogicalNamesConverter. The second constructor builds its single instrument
 * through F2KInstrument.Create, so the list can hold model-specific subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Collections;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Messages;

namespace Obsaro.F2K.Driver.Model.Instrument
{
    public class Configuration
    {
        public List<F2KInstrument> Instruments { get; set; }
        public List<BoxConfigurationInformation> BoxInformation { get; set; }

        internal Configuration()
        {
            Instruments = new List<F2KInstrument>();
            BoxInformation = new List<BoxConfigurationInformation>();
        }

        /// <summary>
        /// Starts the list with the one instrument that F2KInstrument.Create picks for
        /// deviceNumber; box information starts empty.
        /// </summary>
        internal Configuration(Int16 deviceNumber, Int16 revision, TwoCharacterCollection sources, Int16 options)
        {
            Instruments = new List<F2KInstrument>();
            Instruments.Add(F2KInstrument.Create(deviceNumber , revision, sources, options));

            BoxInformation = new List<BoxConfigurationInformation>();
        }

        /// <summary>
        /// Returns the first instrument, in list order, whose sources contain symbol, or null when
        /// none does.
        /// </summary>
        internal F2KInstrument FindInstrument(String symbol)
        {
            return Instruments.Where(i => i.Sources.Contains(symbol)).FirstOrDefault();
        }

        internal bool IsDefinedAsSource(String symbol)
        {
            F2KInstrument i = FindInstrument(symbol);

            if (i == null)
            {
                return false;
            }

            return true;
        }

        internal F2KInstrument FindMaster()
        {
            return Instruments.Where(i => i.IsMaster).FirstOrDefault();
        }

        #region Satellite Time
        public DateTime? SatelliteTime { get; set; }
        public Boolean? HasSatelliteOption { get; set; }
        #endregion

        #region FirstSourceOnMaster
        /// <summary>
        /// Both source properties need a master: FindMaster returns null when no instrument lists
        /// "MA", and that null is then dereferenced.
        /// </summary>
        public ELogicalNames FirstSourceOnMaster
        {
            get
            {
                return LogicalNamesConverter.FromString(this.FindMaster().Sources.First());
            }
        }

        public List<ELogicalNames> ListOfSourcesOnMaster
        {
            get
            {
                return this.FindMaster().Sources.Select(s => LogicalNamesConverter.FromString(s)).ToList();
            }
        }
        #endregion
    }
}
