using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base class of Polar and Cartesian coordinate points
    /// Used by the MaxTorque model for kFd and japan curves.
    /// </summary>
    public abstract class CoordinatePoint
    {
        public abstract ECoordinateType CoordinateType { get; }

        /// <summary>
        /// Convert the object to a cartesian point, regardless of its current form
        /// </summary>
        /// <returns></returns>
        public abstract CartesianPoint ToCartesian();

        /// <summary>
        /// Convert the object to a polar point, regardless of its current form
        /// </summary>
        public abstract PolarPoint ToPolar();

        /// <summary>
        /// Calculate the angle with another coordinate point
        /// </summary>
        public abstract double AngleTo(CoordinatePoint oOther);

        /// <summary>
        /// Calculate the distance to another coordinate point
        /// </summary>
        public abstract double DistanceTo(CoordinatePoint oOther);

        /// <summary>
        /// Factory-ish method to create a specific coordinate point
        /// </summary>
        public static CoordinatePoint MakePoint(ECoordinateType eType)
        {
            switch (eType)
            {
                case ECoordinateType.Cartesian:
                    return new CartesianPoint();

                case ECoordinateType.Polar:
                    return new PolarPoint();
            }
            // Any other coordinate type yields null.
            return null;
        }

        /// <summary>
        /// Create a copy of this object... provided for convenience
        /// </summary>
        public CoordinatePoint Copy()
        {
            // Shallow copy; all fields are doubles, so the copy is independent of the original.
            return (CoordinatePoint)MemberwiseClone();
        }
    }

    /// <summary>
    /// A point in cartesian space
    /// </summary>
    public class CartesianPoint : CoordinatePoint
    {
        #region Fields
        private double m_dR;
        private double m_dX;
        #endregion

        #region Properties

        /// <summary>
        /// Return the coordinate type to use for polymorphic behavior when traversing the mixed tree
        /// </summary>
        public override ECoordinateType CoordinateType
        {
            get { return ECoordinateType.Cartesian; }
        }

        /// <summary>
        /// Get/Set Resistance
        /// </summary>
        [XmlAttribute("resistance")]
        public double R
        {
            get { return m_dR; }
            set { m_dR = value; }
        }

        /// <summary>
        /// Get/Set Reactance
        /// </summary>
        [XmlAttribute("reactance")]
        public double X
        {
            get { return m_dX; }
            set { m_dX = value; }
        }
        #endregion

        #region Methods

        public override CartesianPoint ToCartesian()
        {
            // Returns the same instance rather than a copy, so changing the result changes this
            // point.
            return this;
        }

        /// <summary>
        ///  Convert to a polar coordinate
        /// </summary>
        public override PolarPoint ToPolar()
        {
            // Theta is in degrees, in the range -180 to 180 from Atan2. For example, R=1, X=1
            // gives Theta=45 and Z≈1.414.
            return new PolarPoint() { Theta = Math.Atan2(this.m_dX, this.m_dR) * 180.0 / Math.PI, Z = Math.Sqrt(this.m_dX * this.m_dX + this.m_dR * this.m_dR) };
        }

        /// <summary>
        /// Calculate the angle between this point and another point
        /// </summary>
        public override double AngleTo(CoordinatePoint oOther)
        {
            CartesianPoint other = oOther.ToCartesian();
            double xDelta = other.R - R;
            double yDelta = other.X - X;
            // Direction from this point to the other one, in degrees, measured in the R-X plane.
            return Math.Atan2(yDelta, xDelta) * 180 / Math.PI;
        }

        /// <summary>
        /// Calculate the distance to another point
        /// </summary>
        public override double DistanceTo(CoordinatePoint oOther)
        {
            CartesianPoint other = oOther.ToCartesian();
            double xDelta = other.R - R;
            double yDelta = other.X - X;
            return Math.Sqrt(xDelta * xDelta + yDelta * yDelta);
        }
        #endregion
    }

    /// <summary>
    /// A point in polar space
    /// </summary>
    public class PolarPoint : CoordinatePoint
    {
        #region Fields
        private double m_dZ;
        private double m_dTheta;
        #endregion

        #region Properties

        /// <summary>
        /// Return the coordinate type to use for polymorphic behavior when traversing the mixed tree
        /// </summary>
        public override ECoordinateType CoordinateType
        {
            get { return ECoordinateType.Polar; }
        }

        /// <summary>
        /// Get/Set Z (length of vector)
        /// </summary>
        [XmlAttribute("z")]
        public double Z
        {
            get { return m_dZ; }
            set { m_dZ = value; }
        }

        /// <summary>
        /// Get/Set Theta (angle from 0)
        /// </summary>
        [XmlAttribute("theta")]
        public double Theta
        {
            get { return m_dTheta; }
            set { m_dTheta = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Return this (it's already a polar)
        /// </summary>
        public override PolarPoint ToPolar()
        {
            // Returns the same instance rather than a copy, so changing the result changes this
            // point.
            return this;
        }

        /// <summary>
        /// Convert to a cartesian coordinate
        /// </summary>
        public override CartesianPoint ToCartesian()
        {
            CartesianPoint oNewPoint = new CartesianPoint();
            // Theta is stored in degrees. For example, Z=2, Theta=90 gives R≈0 and X=2.
            double rad = (m_dTheta * Math.PI) / 180;
            oNewPoint.R = m_dZ * Math.Cos(rad);
            oNewPoint.X = m_dZ * Math.Sin(rad);
            return oNewPoint;
        }

        /// <summary>
        /// Calculate the angle between this point and another point
        /// </summary>
        public override double AngleTo(CoordinatePoint oOther)
        {
            return this.ToCartesian().AngleTo(oOther);
        }

        /// <summary>
        /// Calculate the distance to another point
        /// </summary>
        public override double DistanceTo(CoordinatePoint oOther)
        {
            return this.ToCartesian().DistanceTo(oOther);
        }
        #endregion
    }
}
