/*
 * Holds the device settings for one test object, with constructor defaults for any setting that is
 * never assigned, and owns the distance data nested inside the device. diplayStructure writes each
 * field as a tab-indented "NAME = value" line, then lets the contained distance data append its
 * own lines to the same writer.
 */
using System;
using System.IO;
namespace Obsaro.F6.Model
{
  public class RIO_DEVICE_DATA
  {

        #region public members
        /// <summary>
        /// String fields have no default and stay null until assigned. The WriteLine format calls
        /// print a null value as empty text.
        /// </summary>
        public string myName;
        public string myManufacturer; 
        public string mySerialno; 
        public string myDeviceType ; 
        public string myDevice_address; 
        public string mySubstation; 
        public string mySubstation_address;
        public string myBay; 
        public string myBay_address; 
        public string myProtected_object_name; 
        public string myAdditional_info2; 
        public int myPhases ; 
        public double myVnom ; 
        public double myVmax_ll ; 
        public double myVprim_ll ; 
        public double myInom ; 
        public double myImax ; 
        public double myIprim ; 
        public double myFnom ; 
        public double myDeglitchtime ; 
        public double myDebouncetime ; 
        public double myIninom ; 
        public double myVlnvn ; 
        public bool myACFlag;
        public double myVAUX;
        #endregion   // public members

        #region constructor
        /// <summary>
        /// Every numeric and flag field gets a value here, so a device whose settings were never
        /// assigned still displays complete numbers.
        /// </summary>
        public RIO_DEVICE_DATA()
        {
            myPhases = 3;
            myVnom = 100.0;
            myVmax_ll = 200.0;
            myVprim_ll = 110000.0;
            myInom = 1.0;
            myImax = 50.0;
            myIprim = 1000.0;
            myFnom = 50.0;
            myDeglitchtime = 0.0;
            myDebouncetime = 0.0;
            myIninom = 1.0;
            // Computed at run time, giving about 1.7320508.
            myVlnvn = Math.Sqrt(3.0);
            myACFlag = false;
            myVAUX = 0.0; 
            
        }
        #endregion // constructor

        /// <summary>
        /// Created together with the device, so diplayStructure can call it directly unless a
        /// caller replaces it with null.
        /// </summary>
        public RIO_DISTANCE_DATA theContainedDistance = new RIO_DISTANCE_DATA();

         public void diplayStructure(StringWriter sw)
        {
            sw.WriteLine("RIO DEVICE DATA") ;
            sw.WriteLine("\tNAME = {0}", myName) ;
            sw.WriteLine("\tMANUFACTURER = {0}", myManufacturer) ;
            sw.WriteLine("\tSERIAL NO = {0}", mySerialno ) ;
            sw.WriteLine("\tDEVICE TYPE = {0}", myDeviceType) ;
            sw.WriteLine("\tADDRESS = {0}", myDevice_address ) ;
            sw.WriteLine("\tSUBSTATION = {0}", mySubstation) ;
            sw.WriteLine("\tSUBSTATION ADDRESS = {0}", mySubstation_address) ;
            sw.WriteLine("\tBAY = {0}", myBay) ;
            sw.WriteLine("\tBAY ADDRESS = {0}", myBay_address) ;
            sw.WriteLine("\tPROTECTED OBJECT NAME = {0}", myProtected_object_name) ;
            sw.WriteLine("\tADDITIONAL INFO 2 = {0}", myAdditional_info2);
            sw.WriteLine("\tPHASES = {0}", myPhases ) ;
            sw.WriteLine("\tVNom= {0}", myVnom ) ;
            sw.WriteLine("\tVMax LL = {0}", myVmax_ll ) ;
            sw.WriteLine("\tVPrim LL = {0}", myVprim_ll ) ;
            sw.WriteLine("\tINom = {0}", myInom ) ;
            sw.WriteLine("\tIMax = {0}", myImax ) ;
            sw.WriteLine("\tIPrim = {0}", myIprim ) ;
            sw.WriteLine("\tFNom = {0}", myFnom ) ;
            sw.WriteLine("\tDEGLITCH TIME = {0}", myDeglitchtime ) ;
            sw.WriteLine("\tDEBOUNCE TIME = {0}", myDebouncetime ) ;
            sw.WriteLine("\tINiNom = {0}", myIninom ) ;
            sw.WriteLine("\tVLnVn = {0}", myVlnvn ) ;
            sw.WriteLine("\tACFlag = {0}", myACFlag ) ;
            sw.WriteLine("\tVAUX = {0}", myVAUX ) ;

            // The distance lines follow the device lines in the same writer.
            theContainedDistance.diplayStructure(sw);
        }
   }
}
