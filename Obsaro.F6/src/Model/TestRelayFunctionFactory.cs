/*
 * Builds sample protection functions for the test relay, with no shared state, so each call
 * returns new objects. MakeTimeFunction makes one multiphase fault holding two characteristic
 * elements. MakeImpedanceFunction makes two faults that cover mho, offset-mho, quadrilateral,
 * triangle, bullet and lens-style zones. Each method builds child objects, sets their values
 * through CurrentValue, and attaches them with AddNewFault, AddNewZone or OverTimeElements.Add
 * before returning the function.
 */
using Obsaro.F6.Model;
using System;
using System.Linq;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Static helpers that TestRelayFactory.MakeTestRelay calls to fill function slots 0 and 1.
    /// </summary>
    public class TestRelayFunctionFactory
    {
        public static RelayFunctionTime MakeTimeFunction()
        {
            var oFuncTime = RelayFunctionCurrent.Create(null);
            oFuncTime.Enabled.CurrentValue = true;
            oFuncTime.Label = "Tm1";
            var oFaultTime = new TimeFaultSpec();
            oFaultTime.FaultType = EFaultType.Multiphase;
            oFaultTime.Label = "Sample";
            // The fault is attached to the function before its elements are created and added, and
            // the elements are then configured after being added to OverTimeElements.
            oFuncTime.AddNewFault( oFaultTime );

            // This element names an equation characteristic by its reference string, with pickup 1
            // and time dial 2.
            var oEquationElem = new TimeCharacteristicElement();
            oFaultTime.OverTimeElements.Add(oEquationElem);
            oEquationElem.Label = "Sample equation characteristic";
            oEquationElem.Family = "ABB";
            oEquationElem.CharacteristicReference.CurrentValue = "DPU:US Very Inverse";
            oEquationElem.PickupSetting.CurrentValue = 1;
            oEquationElem.TimeDialSetting.CurrentValue = 2;

            // This element shares the family of the first but references a lookup-table
            // characteristic, with pickup 2 and time dial 3.
            var oMtableElem = new TimeCharacteristicElement();
            oFaultTime.OverTimeElements.Add(oMtableElem);
            oMtableElem.Family = "ABB";
            oMtableElem.Label = "Sample table characteristic";
            oMtableElem.CharacteristicReference.CurrentValue = "CO(Lookup) : CO11";
            oMtableElem.PickupSetting.CurrentValue = 2;
            oMtableElem.TimeDialSetting.CurrentValue = 3;
            return oFuncTime;
        }

        public static RelayFunctionImpedance MakeImpedanceFunction()
        {
            // All zones of the first fault are added before AddNewFault attaches it, and the same
            // holds for the second fault.
            RelayFunctionImpedance oFuncImp = RelayFunctionImpedance.Create("Imp2");
            oFuncImp.Enabled.CurrentValue = true;

            var oFaultImp1 = new ImpedanceFaultSpec();
            oFaultImp1.Label = "Fault1";
            oFaultImp1.FaultType = EFaultType.PhaseToNeutral;
            // A plain mho zone with reach 5 at 45 degrees and a nominal operate time of 123.
            var oZone = new ZoneElementMho();
            oZone.Label = "Mho";
            oZone.Angle.CurrentValue = 45;
            oZone.Reach.CurrentValue = 5;
            oZone.NominalOpTime.CurrentValue = 123;
            oFaultImp1.AddNewZone(oZone);

            // The offset-mho zone has reach 8 at 45 degrees and offset 2 at 90 degrees.
            var oZone2 = new ZoneElementOMho();
            oZone2.Label = "OMho";
            oZone2.Reach.CurrentValue = 8;
            oZone2.Offset.CurrentValue = 2;
            oZone2.Angle.CurrentValue = 45;
            oZone2.OffsetAngle.CurrentValue = 90.0;
            oFaultImp1.AddNewZone(oZone2);

            // With Cartesian coordinates, the (R, X) points (0,0), (2,0), (2,1) and (0,3) form a
            // trapezoid whose vertical sides lie at R = 0 and R = 2. Each cast throws
            // InvalidCastException unless Points holds CartesianPointFormula entries, and the code
            // needs at least four points.
            var oZone3 = new ZoneElementQuad(ECoordinateType.Cartesian);
            oZone3.Label = "Quad (ProTesT) - trapezoid";
            ((CartesianPointFormula)(oZone3.Points[0])).R.CurrentValue = 0;
            ((CartesianPointFormula)(oZone3.Points[1])).R.CurrentValue = 2;
            ((CartesianPointFormula)(oZone3.Points[2])).R.CurrentValue = 2;
            ((CartesianPointFormula)(oZone3.Points[3])).R.CurrentValue = 0;
            ((CartesianPointFormula)(oZone3.Points[0])).X.CurrentValue = 0;
            ((CartesianPointFormula)(oZone3.Points[1])).X.CurrentValue = 0;
            ((CartesianPointFormula)(oZone3.Points[2])).X.CurrentValue = 1;
            ((CartesianPointFormula)(oZone3.Points[3])).X.CurrentValue = 3;
            oFaultImp1.AddNewZone(oZone3);
            
            // The variable is reused only after the first quad has been added. The polar points
            // have magnitude 1 at 0, 90, 180 and 270 degrees, so they give a diamond with corners
            // (1,0), (0,1), (-1,0) and (0,-1).
            oZone3 = new ZoneElementQuad(ECoordinateType.Polar);
            oZone3.Label = "Quad (ProTesT) - diamond";
            ((PolarPointFormula)(oZone3.Points[0])).Z.CurrentValue = 1;
            ((PolarPointFormula)(oZone3.Points[1])).Z.CurrentValue = 1;
            ((PolarPointFormula)(oZone3.Points[2])).Z.CurrentValue = 1;
            ((PolarPointFormula)(oZone3.Points[3])).Z.CurrentValue = 1;
            ((PolarPointFormula)(oZone3.Points[0])).Theta.CurrentValue = 0;
            ((PolarPointFormula)(oZone3.Points[1])).Theta.CurrentValue = 90;
            ((PolarPointFormula)(oZone3.Points[2])).Theta.CurrentValue = 180;
            ((PolarPointFormula)(oZone3.Points[3])).Theta.CurrentValue = 270;
            oFaultImp1.AddNewZone(oZone3);
            oFuncImp.AddNewFault(oFaultImp1);

            var oFaultImp2 = new ImpedanceFaultSpec();
            oFaultImp2.Label = "Fault2";
            oFaultImp2.FaultType = EFaultType.PhaseToPhase;
            // Quad1 and Quad2 share every value shown, and Quad2 adds a LeftAngle of 130.
            var oQuad1 = new ZoneElementQuad1();
            oQuad1.Label = "Quad1 (F6Test)";
            oQuad1.Zf.CurrentValue = 5;
            oQuad1.Rf.CurrentValue = 5;
            oQuad1.ZfAngle.CurrentValue = 75;
            oQuad1.OriginAngle.CurrentValue = -20;
            oQuad1.SideAngle.CurrentValue = 75;
            oQuad1.TopAngle.CurrentValue = -5;
            oFaultImp2.AddNewZone(oQuad1);

            var oQuad2 = new ZoneElementQuad2();
            oQuad2.Label = "Quad2 (F6Test)";
            oQuad2.Zf.CurrentValue = 5;
            oQuad2.Rf.CurrentValue = 5;
            oQuad2.ZfAngle.CurrentValue = 75;
            oQuad2.OriginAngle.CurrentValue = -20;
            oQuad2.SideAngle.CurrentValue = 75;
            oQuad2.TopAngle.CurrentValue = -5;
            oQuad2.LeftAngle.CurrentValue = 130;
            oFaultImp2.AddNewZone(oQuad2);

            // The triangle repeats the quad values except for an OriginAngle of -45 in place of
            // -20.
            var oZone5 = new ZoneElementTriangle();
            oZone5.Label = "Triangle";
            oZone5.Zf.CurrentValue = 5;
            oZone5.Rf.CurrentValue = 5;
            oZone5.ZfAngle.CurrentValue = 75;
            oZone5.OriginAngle.CurrentValue = -45;
            oZone5.SideAngle.CurrentValue = 75;
            oZone5.TopAngle.CurrentValue = -5;
            oFaultImp2.AddNewZone(oZone5);

            var oZone6 = new ZoneElementBullet();
            oZone6.Label = "Bullet (default)";
            oZone6.Zf.CurrentValue = 5;
            oZone6.Rf.CurrentValue = 5;
            oZone6.ZfAngle.CurrentValue = 75;
            oZone6.OriginAngle.CurrentValue = -20;
            oZone6.SideAngle.CurrentValue = 75;
            oZone6.TopAngle.CurrentValue = -5;
            oFaultImp2.AddNewZone(oZone6);

            // With Zf = √2 at 45 degrees, the reach point falls at R = √2·cos45° = 1 and X = 1,
            // and every angle is ±45, so the expected geometry is easy to check by hand.
            oZone6 = new ZoneElementBullet();
            oZone6.Label = "Bullet (test)";
            oZone6.Zf.CurrentValue = Math.Sqrt(2);
            oZone6.Rf.CurrentValue = 2;
            oZone6.ZfAngle.CurrentValue = 45;
            oZone6.OriginAngle.CurrentValue = -45;
            oZone6.SideAngle.CurrentValue = 45;
            oZone6.TopAngle.CurrentValue = -45;
            oFaultImp2.AddNewZone(oZone6);

            // The "Lens" and "Tomato" zones differ only in label and AspectRatio (0.7 versus 1.5),
            // with Zf 6, Zoffset -2 and ZfAngle 80 in both.
            ZoneElementLensTomatoRatio oZone7 = new ZoneElementLensTomatoRatio();
            oZone7.Label = "Lens";
            oZone7.Zf.CurrentValue = 6;
            oZone7.Zoffset.CurrentValue = -2;
            oZone7.ZfAngle.CurrentValue = 80;
            oZone7.AspectRatio.CurrentValue = 0.7;
            oFaultImp2.AddNewZone(oZone7);

            oZone7 = new ZoneElementLensTomatoRatio();
            oZone7.Label = "Tomato";
            oZone7.Zf.CurrentValue = 6;
            oZone7.Zoffset.CurrentValue = -2;
            oZone7.ZfAngle.CurrentValue = 80;
            oZone7.AspectRatio.CurrentValue = 1.5;
            oFaultImp2.AddNewZone(oZone7);

            // The second fault joins the function only after all seven of its zones have been
            // added.
            oFuncImp.AddNewFault(oFaultImp2);
            return oFuncImp;
        }
    }
}
