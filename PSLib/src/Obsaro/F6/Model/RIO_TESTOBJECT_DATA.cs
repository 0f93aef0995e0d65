/*
 * Owns one device record, created with the object, and displays it by delegating to the device's
 * diplayStructure.
 */
using System.IO;
namespace Obsaro.F6.Model
{
    public class RIO_TESTOBJECT_DATA
    {
        public RIO_DEVICE_DATA theContainedDevice = new RIO_DEVICE_DATA();

        public void diplayStructure(StringWriter sw)
        {
            theContainedDevice.diplayStructure(sw);
        }

    } // RIO_TESTOBJECT_DATA  
} // namespace Obsaro.F6.Model
