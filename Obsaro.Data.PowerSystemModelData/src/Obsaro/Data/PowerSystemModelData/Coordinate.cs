using System.Numerics;

namespace Obsaro.Data.PowerSystemModelData
{
    /// <summary>
    /// An enum used to describe whether we are using Cartesian or Polar coordinates
    /// </summary>
    public enum Coordinate { Cartesian, Polar, CARTESIAN = Cartesian, POLAR = Polar, Rectangular = Cartesian, cartesian = Cartesian, polar = Polar, Real = Cartesian };
}
