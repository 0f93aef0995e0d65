/*
 * Keeps an array of synchronous generators, built either as a given count of default generators or
 * as one generator per entry of interface generator data. The copy method turns each generator
 * back into interface data and hands the whole array to the wrapper in one call.
 */
namespace Obsaro.ETAModel
{
 public class EtaSynchronousGeneratorCollection : EtaCircuitComponentCollection
 {
  public EtaSynchronousGenerator[] Generators { get; set; }

  public EtaSynchronousGeneratorCollection()
  {
  }

  public EtaSynchronousGeneratorCollection(int icGenerators)
  {
   Generators = new EtaSynchronousGenerator[icGenerators];
   for (int x = 0; x < icGenerators; x++)
   {
    Generators[x] = new EtaSynchronousGenerator();
   }
  }

  public EtaSynchronousGeneratorCollection(PowerETAManagedIntf.PSGeneratorData[] oData)
  {
   int cGenerators = oData.Length;
   Generators = new EtaSynchronousGenerator[cGenerators];
   for (int x = 0; x < cGenerators; x++)
   {
    Generators[x] = new EtaSynchronousGenerator(oData[x]);
   }
  }

  internal override int CopyIntoGalledorDll(PowerETAManagedIntf.PowerETAModeling EtaDllWrapper)
  {
   int icGeneratorsToEdit = Generators.Length;
   // An empty array sends nothing to the wrapper and reports 0.
   if (icGeneratorsToEdit > 0)
   {
    PowerETAManagedIntf.PSGeneratorData[] oGenData = new PowerETAManagedIntf.PSGeneratorData[icGeneratorsToEdit];
    for (int x = 0; x < icGeneratorsToEdit; x++)
    {
     oGenData[x] = Generators[x].To_GALLEDOR_class();
    }
    // The result is whatever the wrapper's SetPSGeneratorData returns.
    return EtaDllWrapper.SetPSGeneratorData(oGenData);
   }
   return 0;
  }
 }
}
