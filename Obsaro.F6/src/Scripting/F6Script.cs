/*
 * Implements the built-in functions of a formula scripting layer as public methods that mostly
 * take and return strings. Numbers are parsed with the current culture, and bad input is answered
 * with the tokens #ARGS? or #VALUE! or with the culture's NaN and infinity symbols. The
 * complex-number, sequence-to-phase and line-geometry wrappers first parse their arguments in
 * polar or cartesian form, then pass them to shared private routines such as SeqToPhase,
 * PointLeftOfLine and FindIntersection. F6Script keeps one static application interface from which
 * Relay, TestPlan and Test are resolved on every access; overcurrent_expoptime reads Test through
 * it, so SetApplicationInterface must run before that function is called. ProxyBase and
 * ApplicationProxy are remotable objects with no lease expiry, and ApplicationProxy marshals
 * progress text onto the UI thread.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Scripting
{
	/// <summary>
	/// Holds one public method per script function, each with its own parsing and error handling;
	/// the only instance state is the culture symbols captured when the object is built.
	/// </summary>
	public class BuiltInFunctions
	{
        /// <summary>
        /// The NaN and infinity symbols are read from the current thread's culture once, at
        /// construction, so a later culture change on that thread does not alter what an existing
        /// instance returns.
        /// </summary>
        private readonly string m_sNaN = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NaNSymbol;
        private readonly string m_sPlusInfinitySymbol = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.PositiveInfinitySymbol;
        private readonly string m_sMinusInfinitySymbol = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NegativeInfinitySymbol;
	    /// <summary>
	    /// Returned by most functions when an argument fails to parse or a flag is not recognised;
	    /// the reciprocal trig functions use #VALUE! instead.
	    /// </summary>
	    private const string m_sArgs = "#ARGS?";
	    private const string m_sNoValue = "#VALUE!";

		public BuiltInFunctions()
		{
		}

        /// <summary>
        /// Each entry has a public method spelled the same way, including the capital L in
        /// xintersect_line1rxangle_Line2rxangle; char, true and false appear here bare while their
        /// methods need the @ prefix because they are C# keywords.
        /// </summary>
        public static string[] BuiltInFunctionNames =
        { 
            "permut","trim","upper","lower","find","char",
            "true","false","isblank","not","exact","sign","mod",
            "iseven","isodd","square","neg","inverse","add",
            "clean","code","rept","xroot","istext","isnontext","replace",
            "proper","normalize",

            "op", "noop","action",
            "aplus", "aminus", "atimes",
            
            "preset",
            "pplus", "pminus", 

            "system",            
            "stimes","fx","fxtimes",

            "iif",

            "cot","coth",
            "csc","csch",
            "sec","sech",
            "complex1","polar","tocartesian",

            "imabs",
            "imargument","imconjugate","imdegrees","imdiv",
            "imexp","imimaginary","imln","imlog10","imlog2","impower",
            "improduct","imreal","imsqrt","imsub","imsum",

            "imcos","imcosh","imcot","imcoth",
            "imcsc","imcsch",
            "imsec","imsech","imsin","imsinh",
            "imtan","imtanh",

            "intersectlines",
            "pointleftofline",
            "seqtophase",
            "atanrxdeg",

            "findstring", "getnumber", "isempty",

            // 7 input composite ( including OC expo op time )
            "ocuserdefoptime",

            "pointmagphi_istoleftof_linemagphiangle",
            "pointrx_istoleftof_linerxangle",

            // OC expo time
            "overcurrent_expoptime",

            // Seq to phase
            "phaangfromsc012","phamagfromsc012","phbangfromsc012",
            "phbmagfromsc012","phcangfromsc012","phcmagfromsc012",

            // rotated rx
            "rintersect_line1magphiangle_line2magphiangle", 
            "rintersect_line1rxangle_line2rxangle",
            "truncate",

            "xintersect_line1magphiangle_line2magphiangle", 
            "xintersect_line1rxangle_Line2rxangle",

            "zmagnitude",
        };
        public int permut(int n, int k)
        {
            return 0;
        }

        public string trim(string s)
        {
            return null;
        }

        public string upper(string s)
        {
            return null;
        }

        public string lower(string s)
        {
            return null;
        }

        public int find(string sPattern, string s, int iStart)
        {
            return 0;
        }

        public string @char(int i)
        {
            return null;
        }

        public string @true()
        {
            return null;
        }
        public string @false()
        {
            return null;
        }
        /// <summary>
        /// Returns the text TRUE for both a null and an empty string, so it gives the same answer
        /// as isempty.
        /// </summary>
        public string isblank(string s)
        {
            if (string.IsNullOrEmpty(s)) return "TRUE";
            return "FALSE";
        }

        /// <summary>
        /// The result is the string TRUE when NumericConversion.Convert&lt;bool&gt; yields false
        /// for s, and FALSE otherwise.
        /// </summary>
        public string not(string s)
        {
            if (!NumericConversion.Convert<bool>(s)) return "TRUE";
            return "FALSE";
        }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "a" and "A" give FALSE, and two nulls
        /// give TRUE.
        /// </summary>
        public string exact( string s1, string s2 )
        {
            if (s1 != s2) return "FALSE";
            return "TRUE";
        }

        /// <summary>
        /// The result takes the sign of the divisor. For example, mod(-7,3) gives a C# remainder of
        /// -1; the signs -1 and 1 differ, so 3 is added to give 2. Likewise, mod(7,-3) gives 1 - 3
        /// = -2.
        /// </summary>
        public double mod( double d1, double d2 )
        {
            double ret = d1 % d2;
            // When the remainder is nonzero, it has the same sign as d1 in C#, so the sign of d1
            // stands in for the sign of the remainder.
            int n1 = ret == 0 ? 0 : Math.Sign( d1 );
            int n2 = Math.Sign( d2 );

            // A zero remainder or divisor has sign 0, so this adjustment is skipped and the plain
            // remainder is kept.
            if( n1 != 0 && n2 != 0 && n1 != n2 )
                ret += d2;

            return ret;
        }

        public int sign( double d )
        {
            return Math.Sign( d );
        }

        /// <summary>
        /// Negative odd numbers give a remainder of -1, which is still nonzero, so iseven(-3) is
        /// FALSE and isodd(-3) is TRUE.
        /// </summary>
        public string iseven( int i )
        {
            if( ( i % 2 ) != 0 )
                return "FALSE";
            return "TRUE";
        }

        public string isodd( int i )
        {
            if( ( i % 2 ) == 0 )
                return "FALSE";

            return "TRUE";
        }

        public double square( double d )
        {
            return d * d;
        }

        public double neg( double d )
        {
            return -d;
        }

        public double inverse( double d )
        {
            return 1.0 / d;
        }

        public double add( double d1, double d2 )
        {
            return d1 + d2;
        }

        public string clean( string s )
        {
            return RemoveNonPrintable( s );
        }

        /// <summary>
        /// Returns the UTF-16 code unit of the first character, for example 65 for "A", and 0 for
        /// null or empty input.
        /// </summary>
        public int code( string s )
        {
            if( !string.IsNullOrEmpty( s ) )
                return (int)s[ 0 ];

            return 0;
        }

        public string rept( string s, int i )
        {
            return Repeat( s,i );
        }

        /// <summary>
        /// Raises d1 to the power 1/d2. Math.Pow returns NaN for a negative base with a
        /// non-integral exponent, so xroot(-8,3) yields NaN rather than -2.
        /// </summary>
        public double xroot( double d1, double d2 )
        {
            return Math.Pow( d1,1.0/d2 );
        }

        /// <summary>
        /// Text counts as non-text whenever double.TryParse accepts it under the current culture.
        /// For example, "1,5" is a number in a culture that uses a decimal comma but not under a
        /// culture that uses a decimal point.
        /// </summary>
        public string istext( string s )
        {
            double d = 0;
            if( double.TryParse( s, out d ) )
                return "FALSE";
            return "TRUE";
        }

        public string isnontext( string s )
        {
            double d = 0;
            if( !double.TryParse( s, out d ) )
                return "FALSE";
            return "TRUE";
        }

        /// <summary>
        /// iStart is one-based, and both the start and the end are clamped to the string; see
        /// ReplaceSubstring for the worked positions.
        /// </summary>
        public string replace( string sOld, int iStart, int iNum, string sNew )
        {
            return ReplaceSubstring( sOld,iStart,iNum,sNew );
        }

        /// <summary>
        /// TextInfo.ToTitleCase leaves words that are entirely upper case unchanged, so "ABC def"
        /// becomes "ABC Def".
        /// </summary>
        public string proper( string s )
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase( s );
        }

        public double normalize( double d )
        {
            return Complex.Polar.Deg.Normalize( d );
        }

        /// <summary>
        /// These functions return fixed tokens, or a token followed by the number. The number is
        /// formatted with the current culture by string.Format, so aplus(2.5) gives "A+2.5" or
        /// "A+2,5" depending on the culture.
        /// </summary>
        public string op()
        {
            return "OP";
        }

        public string noop()
        {
            return "NOOP";
        }

        public string action()
        {
            return "ACTION";
        }

        public string aplus( double d )
        {
            return string.Format( "A+{0}",d );
        }

        public string aminus( double d )
        {
            return string.Format( "A-{0}",d );
        }

        public string atimes( double d )
        {
            return string.Format( "A*{0}",d );
        }

        public string preset()
        {
            return "PRESET";
        }

        public string pplus( double d )
        {
            return string.Format( "P+{0}",d );
        }

        public string pminus( double d )
        {
            return string.Format( "P-{0}",d );
        }

        public string system()
        {
            return "SYSTEM";
        }
        public string stimes( double d )
        {
            return string.Format( "S*{0}",d );
        }

        /// <summary>
        /// fx and fxtimes are aliases that return exactly what system and stimes return.
        /// </summary>
        public string fx()
        {
            return system();
        }

        public string fxtimes( double d )
        {
            return stimes( d );
        }

        /// <summary>
        /// Returns s3 when NumericConversion.Convert&lt;bool&gt; yields false for s1, and s2
        /// otherwise; both branches are already evaluated strings, so no argument is skipped.
        /// </summary>
        public string iif( string s1, string s2, string s3 )
        {
            if( !NumericConversion.Convert<bool>( s1 ) )
                return s3;

            return s2;
        }

        /// <summary>
        /// Parses s as radians. Only an exact zero from Math.Tan takes the infinity branch, and the
        /// sign of the cosine chooses the symbol: cot("0") has a tangent of 0 and a cosine of 1, so
        /// it returns the positive infinity symbol.
        /// </summary>
        public string cot( string s )
        {
            double d;

            if( double.TryParse( s,out d ) )
            {
                double t = Math.Tan( d );
                if( t == 0.0 )
                {
                    if( Math.Cos( d ) < 0.0 )
                        return m_sMinusInfinitySymbol;
                    return m_sPlusInfinitySymbol;
                }
                return (1.0 / t).ToString();
            }

            return m_sNoValue;
        }

        /// <summary>
        /// Math.Tanh is exactly zero only at d = 0, where this returns the positive infinity
        /// symbol; every other parsed input returns the reciprocal formatted with the current
        /// culture.
        /// </summary>
        public string coth( string s )
        {
            double d;

            if( double.TryParse( s,out d ) )
            {
                double t = Math.Tanh( d );
                if( t == 0.0 )
                {
                    if( Math.Cosh( d ) < 0.0 )
                        return m_sMinusInfinitySymbol;
                    return m_sPlusInfinitySymbol;
                }

                return ( 1.0 / t ).ToString();
            }

            return m_sNoValue;
        }

        /// <summary>
        /// In csc, csch, sec and sech, a zero denominator always returns the positive infinity
        /// symbol, whatever the sign of the input; unparsable text returns #VALUE!.
        /// </summary>
        public string csc( string s )
        {
            double d;

            if( double.TryParse( s,out d ) )
            {
                double sn = Math.Sin( d );
                return sn == 0.0 ? m_sPlusInfinitySymbol : ( 1.0 / sn ).ToString();
            }

            return m_sNoValue;
        }

        public string csch( string s )
        {
            double d;

            if( double.TryParse( s,out d ) )
            {
                double sh = Math.Sinh( d );
                return sh == 0.0 ? m_sPlusInfinitySymbol : ( 1.0 / sh ).ToString();
            }

            return m_sNoValue;
        }

        public string sec( string s )
        {
            double d;

            if( double.TryParse( s,out d ) )
            {
                double c = Math.Cos( d );
                return c == 0.0 ? m_sPlusInfinitySymbol : ( 1.0 / c ).ToString();
            }

            return m_sNoValue;
        }

        public string sech( string s )
        {
            double d;

            if( double.TryParse( s,out d ) )
            {
                double ch = Math.Cosh( d );
                return ch == 0.0 ? m_sPlusInfinitySymbol : ( 1.0 / ch ).ToString();
            }

            return m_sNoValue;
        }

        /// <summary>
        /// Parses s as a complex number and prints its polar degree form. The null-conditional
        /// chain falls back to the culture's NaN symbol when polar or deg comes back null.
        /// </summary>
        public string complex1( string s )
        {
            Complex c = new Complex( s );
            return c.polar?.deg?.ToString() ?? m_sNaN;
        }

        /// <summary>
        /// Both parts must parse as doubles, or the NaN symbol is returned; the pair goes straight
        /// into a Complex.Polar.Deg without any other checks.
        /// </summary>
        public string polar( string s1, string s2 )
        {
            double d1, d2;
            return double.TryParse( s1, out d1 ) && double.TryParse( s2, out d2 ) ? new Complex.Polar.Deg( d1, d2 ).ToString() : m_sNaN;
        }

        public string tocartesian( string s )
        {
            Complex c = new Complex( s );
            return c.cartesian?.ToString() ?? m_sNaN;
        }

        /// <summary>
        /// imabs, imargument, imdegrees, imreal and imimaginary return a single number formatted
        /// with the current culture. The other im functions return the polar degree form of the
        /// resulting complex value.
        /// </summary>
        public string imabs( string s )
        {
            return ( new Complex( s ).polar.dMag ).ToString();
        }

        public string imargument( string s )
        {
            return ( new Complex( s ).polar.dRad ).ToString();
        }

        public string imdegrees( string s )
        {
            return ( new Complex( s ).polar.dDeg ).ToString();
        }

        public string imconjugate( string s )
        {
            return ( new Complex( s ).Conjugate.polar.deg ).ToString();
        }

        public string imcos( string s )
        {
            return ( new Complex( s ).Cos.polar.deg ).ToString();
        }

        public string imcosh( string s )
        {
            return ( new Complex( s ).Cosh.polar.deg ).ToString();
        }

        public string imcot( string s )
        {
            return ( new Complex( s ).Cot.polar.deg ).ToString();
        }

        public string imcoth( string s )
        {
            return ( new Complex( s ).Coth.polar.deg ).ToString();
        }

        public string imcsc( string s )
        {
            return ( new Complex( s ).Csc.polar.deg ).ToString();
        }

        public string imcsch( string s )
        {
            return ( new Complex( s ).Csch.polar.deg ).ToString();
        }

        public string imdiv( string s1, string s2 )
        {
            return ( ( new Complex( s1 ) / new Complex( s2 ) ).polar.deg ).ToString();
        }

        public string imexp( string s )
        {
            return ( new Complex( s ).Exp.polar.deg ).ToString();
        }

        public string imln( string s )
        {
            return ( new Complex( s ).Ln.polar.deg ).ToString();
        }

        public string imlog10( string s )
        {
            return ( new Complex( s ).Log10.polar.deg ).ToString();
        }

        public string imlog2( string s )
        {
            return ( new Complex( s ).Log2.polar.deg ).ToString();
        }

        /// <summary>
        /// Only a real exponent is accepted: p must parse as a double, or the NaN symbol is
        /// returned, while s goes to the Complex constructor unchecked.
        /// </summary>
        public string impower( string s, string p )
        {
            double d;
            return double.TryParse( p, out d ) ? ( new Complex( s ).Power( d ).polar.deg ).ToString() : m_sNaN;
        }

        public string improduct( string s1, string s2 )
        {
            return ( ( new Complex( s1 ) * new Complex( s2 ) ).polar.deg ).ToString();
        }

        public string imreal( string s )
        {
            return ( new Complex( s ).cartesian.dX ).ToString();
        }

        public string imimaginary( string s )
        {
            return ( new Complex( s ).cartesian.dY ).ToString();
        }

        public string imsec( string s )
        {
            return ( new Complex( s ).Sec.polar.deg ).ToString();
        }

        public string imsech( string s )
        {
            return ( new Complex( s ).Sech.polar.deg ).ToString();
        }

        public string imsin( string s )
        {
            return ( new Complex( s ).Sin.polar.deg ).ToString();
        }

        public string imsinh( string s )
        {
            return ( new Complex( s ).Sinh.polar.deg ).ToString();
        }

        public string imsqrt( string s )
        {
            return ( new Complex( s ).Sqrt.polar.deg ).ToString();
        }

        public string imsub( string s1, string s2 )
        {
            return ( ( new Complex( s1 ) - new Complex( s2 ) ).polar.deg ).ToString();
        }

        public string imsum( string s1, string s2 )
        {
            return ( ( new Complex( s1 ) + new Complex( s2 ) ).polar.deg ).ToString();
        }

        public string imtan( string s )
        {
            return ( new Complex( s ).Tan.polar.deg ).ToString();
        }

        public string imtanh( string s )
        {
            return ( new Complex( s ).Tanh.polar.deg ).ToString();
        }

        /// <summary>
        /// Converts radians to degrees; to_rad does the reverse, so π maps to 180 and back.
        /// </summary>
        private double to_deg( double dR )
        {
            return dR * 180.0 / Math.PI;
        }

        private double to_rad( double dD )
        {
            return dD * Math.PI / 180.0;
        }

        /// <summary>
        /// Returns the angle of the point (r, x) in degrees, from -180 to 180. Both coordinates are
        /// scaled by the same positive factor in to_rad, which leaves Atan2 unchanged, so r = 1 and
        /// x = 1 give 45.
        /// </summary>
        public string atanrxdeg( string sR, string sX )
        {
            double r, x;

            if( double.TryParse( sR,out r ) && double.TryParse( sX,out x ) )
            {
                // Math.Atan2(0, 0) returns 0 rather than failing, so the origin is caught here to
                // report NaN instead of an angle of 0.
                if( r == 0.0 && x == 0.0 )
                    return m_sNaN;

                double rad = Math.Atan2( to_rad( x ),to_rad( r ) );
                return to_deg( rad ).ToString();
            }

            return m_sNoValue;
        }

        /// <summary>
        /// Accepts 0, 1, true and false in any letter case and gives null for anything else; s must
        /// not be null, because ToLower is called on it directly.
        /// </summary>
        private bool? getBool( string s )
        {
            switch( s.ToLower() )
            {
                case "0":
                case "false":
                    return false;

                case "1":
                case "true":
                    return true;

                default:
                    return null;
            }
        }

        private string makeBool( bool b )
        {
            return b ? "TRUE" : "FALSE";
        }

        /// <summary>
        /// Returns a one-based position as text, or 0 when the text is not found. For example, "lo"
        /// in "Hello" sits at index 3, so the result is "4". An unrecognised case flag returns
        /// #ARGS?, and an empty sFind gives "1".
        /// </summary>
        public string findstring( string sFind, string sWithin, string sCaseSensitive )
        {
            bool? b = getBool( sCaseSensitive );

            return b == null ? m_sArgs : ( sWithin.IndexOf( sFind,b.Value ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase ) + 1 ).ToString();
        }

        /// <summary>
        /// Returns the input text unchanged when it parses as a double, so the caller keeps its
        /// original formatting rather than a reformatted number.
        /// </summary>
        public string getnumber( string sNum )
        {
            double d;

            return double.TryParse( sNum,out d ) ? sNum : m_sArgs;
        }

        public string isempty( string s )
        {
            return makeBool( string.IsNullOrEmpty( s ) );
        }

        /// <summary>
        /// Computes Td / N × (A / M^P − Q) + B from the seven parsed values. For example, M = 2, Td
        /// = 1, A = 8, B = 1, P = 2, Q = 1 and N = 1 give 1 × (8/4 − 1) + 1 = 2. If any value fails
        /// to parse, the &amp;&amp; chain stops and #ARGS? is returned.
        /// </summary>
        public string ocuserdefoptime( string sMult, string sTd, string sA, string sB, string sP, string sQ, string sN )
        {
            double d1, d2, d3, d4, d5, d6, d7;

            return double.TryParse( sMult,out d1 ) &&
                double.TryParse( sTd, out d2 ) &&
                double.TryParse( sA, out d3 ) &&
                double.TryParse( sB, out d4 ) &&
                double.TryParse( sP, out d5 ) &&
                double.TryParse( sQ, out d6 ) &&
                double.TryParse( sN, out d7 )
                ? (d2 / d7 * (d3 / Math.Pow(d1,d5) - d6) + d4).ToString() : m_sArgs;
        }

        /// <summary>
        /// Holds exactly three complex values in slots 0, 1 and 2; the indexer throws
        /// IndexOutOfRangeException for any other index.
        /// </summary>
        private class Phasors
        {
            public Phasors() : this( new Complex( 0, 0 ), new Complex( 0, 0 ), new Complex( 0, 0 ) )
            {
            }

            private Complex[] mC = new Complex[3];

            public Phasors( Complex c0, Complex c1, Complex c2 )
            {
                mC[ 0 ] = c0;
                mC[ 1 ] = c1;
                mC[ 2 ] = c2;
            }

            public Complex this[ int i ]
            {
                get
                {
                    return mC[ i ];
                }
                set
                {
                    mC[ i ] = value;
                }
            }

            /// <summary>
            /// Sums the three phasors after rotating the phasor in slot k by k × dRotate. For
            /// example, DotProduct(0) is the plain sum. The result's magnitude and angle are
            /// rounded to 8 decimals, so tiny residues from the cosines print as zero.
            /// </summary>
            public Complex DotProduct( double dRotate )
            {
                double a = 0;
                double x = 0;
                double y = 0;

                foreach( Complex c in mC )
                {
                    double i = c.AngleRad + a;
                    x += c.Magnitude * Math.Cos( i );
                    y += c.Magnitude * Math.Sin( i );
                    a += dRotate;
                }
                return Complex.FromPolarRad( Math.Round(Math.Sqrt(x*x + y*y),8), Math.Round(Math.Atan2(y,x),8) );
            }
        }

        /// <summary>
        /// Phase i uses a rotation of −i × 120°, giving C0 + C1∠(−i·120°) + C2∠(−2i·120°). With
        /// only 1∠0 in the positive slot, phases a, b and c come out as 1∠0, 1∠−120° and 1∠120°.
        /// </summary>
        private Phasors SeqToPhase( Phasors Seq )
        {
            Phasors p = new Phasors();
            double d = 0;

            for( int i = 0 ; i < 3 ; ++i,d -= 2.0 * Math.PI / 3.0 )
                p[ i ] = Seq.DotProduct( d );

            return p;
        }

        /// <summary>
        /// The three sequence values are parsed as Complex, and sWhich picks the phase (0, 1 or 2);
        /// any other integer throws from the Phasors indexer rather than returning #ARGS?.
        /// </summary>
        public string seqtophase( string s0, string s1, string s2, string sWhich )
        {
            Complex c0;
            Complex c1;
            Complex c2;
            int i;

            if( Complex.TryParse( s0, out c0 ) &&
                Complex.TryParse( s1, out c1 ) &&
                Complex.TryParse( s2, out c2 ) &&
                int.TryParse( sWhich, out i ) )
            {
                return ( SeqToPhase( new Phasors( c0, c1, c2 ) )[ i ] ).ToString();
            }

            return m_sArgs;
        }

        /// <summary>
        /// Takes magnitudes with angles in degrees for sequences 0, 1 and 2, and returns either the
        /// magnitude or the angle in degrees of the phase chosen by which.
        /// </summary>
        private string SeqToPhase( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string sAng2, int which, bool mag )
        {
            double d0, a0, d1, a1, d2, a2;

            if( double.TryParse(sMag0,out d0) &&
                double.TryParse( sAng0, out a0 ) &&
                double.TryParse( sMag1, out d1 ) &&
                double.TryParse( sAng1, out a1 ) &&
                double.TryParse( sMag2, out d2 ) &&
                double.TryParse( sAng2, out a2 ) )
            {
                Complex c0 = Complex.FromPolarDeg( d0, a0 );
                Complex c1 = Complex.FromPolarDeg( d1, a1 );
                Complex c2 = Complex.FromPolarDeg( d2, a2 );
                Complex c = SeqToPhase( new Phasors( c0,c1,c2 ) )[ which ];
                return ( mag ? c.Magnitude : c.AngleDeg ).ToString();
            }

            return m_sArgs;
        }

        /// <summary>
        /// Expects text of the form "OC", a one-digit level, a fault-type symbol, then "Set". For
        /// example, "OC2XYSet" splits into level "2" and type "XY"; the length check of 7 ensures
        /// the type is at least one character long.
        /// </summary>
        public string overcurrent_expoptime( string sMultiplier, string sElement )
        {
            if( sElement.Length < 7 )
                return m_sArgs;

            string sOC = sElement.Substring( 0, 2 );
            string sLevel = sElement.Substring( 2,1 );
            string sType = sElement.Substring( 3, sElement.Length - 6 );
            string sSet = sElement.Substring( sElement.Length - 3, 3 );

            if( sOC != "OC" || sSet != "Set" )
                return m_sArgs;

            double d;

            if( !double.TryParse( sMultiplier, out d ) )
                return m_sArgs;

            int i;

            if( !int.TryParse( sLevel, out i ) )
                return m_sArgs;

            EFaultType f = RelayFunctionFaultBase.SymbolFaultType( sType );

            if( f == EFaultType.NotFaulted )
                return m_sArgs;

            // This goes through the static F6Script chain, so it needs SetApplicationInterface to
            // have been called; the one-based level from the text is passed to ExpOpTime as the
            // zero-based value i-1.
            int iFault = F6Script.Test.SelectedFaultIndex( f );

            return F6Script.Test.RelayFunction.ExpOpTime( d, iFault, false, i-1 ).ToString();
        }

        /// <summary>
        /// The six wrappers differ only in the phase index (a = 0, b = 1, c = 2) and in whether
        /// they return the magnitude or the angle in degrees.
        /// </summary>
        public string phaangfromsc012( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string aAng2 )
        {
            return SeqToPhase( sMag0, sAng0, sMag1, sAng1, sMag2, aAng2, 0, false );
        }

        public string phamagfromsc012( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string aAng2 )
        {
            return SeqToPhase( sMag0, sAng0, sMag1, sAng1, sMag2, aAng2, 0, true );
        }

        public string phbangfromsc012( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string aAng2 )
        {
            return SeqToPhase( sMag0, sAng0, sMag1, sAng1, sMag2, aAng2, 1, false );
        }

        public string phbmagfromsc012( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string aAng2 )
        {
            return SeqToPhase( sMag0, sAng0, sMag1, sAng1, sMag2, aAng2, 1, true );
        }

        public string phcangfromsc012( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string aAng2 )
        {
            return SeqToPhase( sMag0, sAng0, sMag1, sAng1, sMag2, aAng2, 2, false );
        }

        public string phcmagfromsc012( string sMag0, string sAng0, string sMag1, string sAng1, string sMag2, string aAng2 )
        {
            return SeqToPhase( sMag0, sAng0, sMag1, sAng1, sMag2, aAng2, 2, true );
        }

        /// <summary>
        /// Uses the sign of the cross product between the line's unit direction and the vector from
        /// the line's point to the test point. Only a strictly positive value counts as left, so a
        /// point on the line gives false.
        /// </summary>
        private bool PointLeftOfLine( Complex cPoint, Complex cLine, double dAngle )
        {
            dAngle = normalize( dAngle );

            // After normalisation, a direction above 180° is replaced by its opposite, and left is
            // then judged against that folded direction. For example, 270° becomes 90°, and the
            // point (−1, 0) relative to the origin gives 0 − 1 × (−1) = 1, which is left.
            if( dAngle > 180.0 )
                dAngle -= 180.0;

            dAngle = to_rad( dAngle );

            return ( Math.Cos( dAngle ) * ( cPoint.cartesian.dY - cLine.cartesian.dY ) -
                Math.Sin( dAngle ) * ( cPoint.cartesian.dX - cLine.cartesian.dX ) > 0.0 );
        }

        public string pointleftofline( string sPoint, string sLine, string sAngle )
        {
            Complex pt;
            Complex line;
            double a;

            if( Complex.TryParse( sPoint, out pt ) &&
                Complex.TryParse( sLine,out line ) &&
                double.TryParse(sAngle,out a) )
                return makeBool( PointLeftOfLine( pt, line, a ) );
            return m_sArgs;
        }
        
        /// <summary>
        /// The point and the line's reference point are given as magnitude and angle in degrees;
        /// the last argument is the line's direction in degrees.
        /// </summary>
        public string pointmagphi_istoleftof_linemagphiangle( string sPointMag, string sPointPhi, string sLineMag, string sLinePhi, string sLineAngle )
        {
            double mag,phi, length, lineangle, ang;
            if( double.TryParse(sPointMag,out mag) && double.TryParse(sPointPhi,out phi) &&
                double.TryParse(sLineMag,out length) && double.TryParse(sLinePhi,out lineangle) &&
                double.TryParse(sLineAngle,out ang))
            {
                Complex pt = Complex.FromPolarDeg( mag, phi );
                Complex line = Complex.FromPolarDeg( length, lineangle );
                return makeBool( PointLeftOfLine( pt, line, ang ) );
            }
            return m_sArgs;
        }

        /// <summary>
        /// The point and the line's reference point are given as cartesian r and x; the last
        /// argument is the line's direction in degrees.
        /// </summary>
        public string pointrx_istoleftof_linerxangle( string sPointR, string sPointX, string sLineR, string sLineX, string sLineAngle )
        {
            double r,x, zr, zx, lineangle;
            if( double.TryParse(sPointR,out r) && double.TryParse(sPointX,out x) &&
                double.TryParse(sLineR,out zr) && double.TryParse(sLineX,out zx) &&
                double.TryParse(sLineAngle,out lineangle))
            {
                Complex pt = Complex.FromCartesian( r, x );
                Complex line = Complex.FromCartesian( zr, zx );

                return makeBool( PointLeftOfLine( pt, line, lineangle ) );
            }
            return m_sArgs ;
        }

        /// <summary>
        /// Solves P0 + λ·d0 = P1 + μ·d1 for λ, where d0 and d1 are unit directions at the given
        /// degree angles. For example, a line through (0,0) at 0° and a line through (1,1) at 90°
        /// give den = −1 and λ = 1, so they meet at (1,0).
        /// </summary>
        private bool FindIntersection( Complex cPoint0, double dAngle0, Complex cPoint1, double dAngle1, out Complex cIntersect )
        {
            double x0 = Math.Cos( to_rad( dAngle0 ) );
            double y0 = Math.Sin( to_rad( dAngle0 ) );
            double x1 = Math.Cos( to_rad( dAngle1 ) );
            double y1 = Math.Sin( to_rad( dAngle1 ) );

            double den = y0 * x1 - x0 * y1;

            // A zero determinant means the directions are parallel. The out value is still
            // assigned, because C# requires every return path to assign it.
            if( den == 0.0 )
            {
                cIntersect = new Complex();
                return false;
            }

            double dLambda = ( ( cPoint0.cartesian.dX - cPoint1.cartesian.dX ) * y1 +
                ( cPoint1.cartesian.dY - cPoint0.cartesian.dY ) * x1 ) / den;

            // Catches nearly parallel directions, where dividing by a tiny determinant overflows
            // to infinity.
            if( Double.IsInfinity( dLambda ) )
            {
                cIntersect = new Complex();
                return false;
            }
            cIntersect = Complex.FromCartesian( cPoint0.cartesian.dX + x0 * dLambda,
                cPoint0.cartesian.dY + y0 * dLambda );

            return true;
        }

        public string intersectlines( string sPoint0, string sAngle0, string sPoint1, string sAngle1 )
        {
            Complex pt0, pt1;
            double a0, a1;

            if( !Complex.TryParse( sPoint0, out pt0 ) ||
                !double.TryParse( sAngle0, out a0 ) ||
                !Complex.TryParse( sPoint1, out pt1 ) ||
                !double.TryParse( sAngle1, out a1 ) )
                return m_sArgs;

            Complex cIx;

            if( !FindIntersection( pt0, a0, pt1, a1, out cIx ) )
                return m_sNaN;

            return cIx.ToString();
        }

        /// <summary>
        /// The r and x variants differ only in which coordinate of the intersection they return:
        /// the r versions return the cartesian dX and the x versions return dY. Parallel lines give
        /// the NaN symbol and unparsable input gives #ARGS?.
        /// </summary>
        public string rintersect_line1magphiangle_line2magphiangle( string sL1mag, string sL1phi, string sL1angle,
            string sL2mag, string sL2phi, string sL2angle )
        {
            double m1, p1, a1, m2, p2, a2;

            if( double.TryParse( sL1mag, out m1 ) &&
                double.TryParse( sL1phi, out p1 ) &&
                double.TryParse( sL1angle, out a1 ) &&
                double.TryParse( sL2mag, out m2 ) &&
                double.TryParse( sL2phi, out p2 ) &&
                double.TryParse( sL2angle, out a2 ) )
            {
                Complex cIx;
                if( !FindIntersection( Complex.FromPolarDeg( m1, p1 ), a1, Complex.FromPolarDeg( m2, p2 ), a2, out cIx ) )
                    return m_sNaN;
                return cIx.cartesian.dX.ToString();
            }

            return m_sArgs;
        }

        public string rintersect_line1rxangle_line2rxangle( string sL1R, string sL1X, string sL1angle,
            string sL2R, string sL2X, string sL2angle )
        {
            double r1, x1, a1, r2, x2, a2;

            if( double.TryParse( sL1R, out r1 ) &&
                double.TryParse( sL1X, out x1 ) &&
                double.TryParse( sL1angle, out a1 ) &&
                double.TryParse( sL2R, out r2 ) &&
                double.TryParse( sL2X, out x2 ) &&
                double.TryParse( sL2angle, out a2 ) )
            {
                Complex cIx;

                if( !FindIntersection( Complex.FromCartesian( r1,x1 ),a1, Complex.FromCartesian(r2,x2),a2, out cIx ) )
                    return m_sNaN;
                return cIx.cartesian.dX.ToString();
            }
            return m_sArgs;
        }

        /// <summary>
        /// The digits argument is parsed as a double and then reused as the scale 10^digits.
        /// Math.Floor rounds toward negative infinity, so 3.14159 with 2 digits gives 3.14, while
        /// −3.141 gives −3.15.
        /// </summary>
        public string truncate( string sN, string sDigits )
        {
            double dN, d;
            return double.TryParse( sN, out dN ) && double.TryParse( sDigits, out d ) ? 
                ( Math.Floor( dN * ( d = Math.Pow( 10, d ) ) ) / d ).ToString() : m_sArgs;
        }

        public string xintersect_line1magphiangle_line2magphiangle( string sL1mag, string sL1phi, string sL1angle,
            string sL2mag, string sL2phi, string sL2angle )
        {
            double m1, p1, a1, m2, p2, a2;

            if( double.TryParse( sL1mag, out m1 ) &&
                double.TryParse( sL1phi, out p1 ) &&
                double.TryParse( sL1angle, out a1 ) &&
                double.TryParse( sL2mag, out m2 ) &&
                double.TryParse( sL2phi, out p2 ) &&
                double.TryParse( sL2angle, out a2 ) )
            {
                Complex cIx;
                if( !FindIntersection( Complex.FromPolarDeg( m1, p1 ),a1, Complex.FromPolarDeg( m2, p2 ),a2, out cIx ) )
                    return m_sNaN;
                return cIx.cartesian.dY.ToString();
            }

            return m_sArgs;
        }

        public string xintersect_line1rxangle_Line2rxangle( string sL1R, string sL1X, string sL1angle,
            string sL2R, string sL2X, string sL2angle )
        {
            double r1, x1, a1, r2, x2, a2;

            if( double.TryParse( sL1R, out r1 ) &&
                double.TryParse( sL1X, out x1 ) &&
                double.TryParse( sL1angle, out a1 ) &&
                double.TryParse( sL2R, out r2 ) &&
                double.TryParse( sL2X, out x2 ) &&
                double.TryParse( sL2angle, out a2 ) )
            {
                Complex cIx;

                if( !FindIntersection( Complex.FromCartesian( r1, x1 ), a1, Complex.FromCartesian( r2, x2 ), a2, out cIx ) )
                    return m_sNaN;
                return cIx.cartesian.dY.ToString();
            }

            return m_sArgs;
        }
        /// <summary>
        /// Builds the value r + jx through a Complex.Cartesian and returns its Magnitude formatted
        /// with the current culture.
        /// </summary>
        public string zmagnitude( string sR, string sX )
        {
            double r, x;
            return double.TryParse( sR, out r ) && double.TryParse( sX, out x ) ? 
                ( new Complex( new Complex.Cartesian( r,x ) ).Magnitude ).ToString() : m_sArgs;
        }

        /// <summary>
        /// Keeps only characters from 0x20 to 0x7F inclusive, which drops tabs, line breaks and
        /// every non-ASCII character such as é. s must not be null.
        /// </summary>
        private string RemoveNonPrintable( string s )
        {
            StringBuilder sb = new StringBuilder();

            foreach( char ch in s )
            {
                if( ch >= 0x20 && ch <= 0x7f )
                    sb.Append( ch );
            }

            return sb.ToString();
        }

        /// <summary>
        /// A count of zero or less yields an empty string.
        /// </summary>
        private string Repeat( string s, int i )
        {
            StringBuilder sb = new StringBuilder();
            while( i-- > 0 )
                sb.Append( s );
            return sb.ToString();
        }

        /// <summary>
        /// Clamps the start to the string and limits the end to its length. For example, ("abcdef",
        /// 2, 3, "X") gives a start of 1 and an end of 4, producing "a" + "X" + "ef". A start past
        /// the end simply appends sNew.
        /// </summary>
        private string ReplaceSubstring( string sOld, int iStart, int iNum, string sNew )
        {
            // convert from one-based to zero-based
            iStart--;

            if( iStart < 0 )
                iStart = 0;

            if( iStart > sOld.Length )
                iStart = sOld.Length;

            // From here, iNum holds the zero-based end index of the replaced span, not a count.
            iNum += iStart;

            if( iNum < 0 )
                iNum = 0;

            if( iNum > sOld.Length )
                iNum = sOld.Length;

            return sOld.Substring( 0, iStart ) + sNew + sOld.Substring( iNum );
        }
    }

    /// <summary>
    /// Gives static access to the host application. Each property walks the chain Application →
    /// Relay → TestPlan → Test again on every read, so nothing is cached between calls.
    /// </summary>
    public class F6Script
    {
        /// <summary>
        /// Stays null until SetApplicationInterface runs; reading Relay, TestPlan or Test before
        /// then throws NullReferenceException.
        /// </summary>
        private static IApplicationInterface s_oApplicationInterface;

        public static IApplicationInterface Application
        {
            get
            {
                return s_oApplicationInterface;
            }
        }

        public static IRelayInterface Relay
        {
            get
            {
                return Application.Relay;
            }
        }

        public static ITestPlanInterface TestPlan
        {
            get
            {
                return Relay.TestPlan;
            }
        }

        public static ITestInterface Test
        {
            get
            {
                return TestPlan.Test;
            }
        }

        /// <summary>
        /// An instance method that writes the static field, so whichever instance calls it last
        /// sets the interface for every user of F6Script.
        /// </summary>
        public void SetApplicationInterface( IApplicationInterface oInterface )
        {
            s_oApplicationInterface = oInterface;
        }
    }

    /// <summary>
    /// Base for remotable proxies; it adds a helper for editing RTF note bytes.
    /// </summary>
    public class ProxyBase : MarshalByRefObject
    {
        /// <summary>
        /// With no existing notes, the notes are built from sNewNotes alone; otherwise the text is
        /// appended or prepended according to bAtEnd, using RtfHelper.
        /// </summary>
        protected byte[] UpdateNotes( byte[] abNotes, bool bAtEnd, string sNewNotes )
        {
            if( abNotes == null )
            {
                return RtfHelper.StringToNotes( sNewNotes );
            }

            if( bAtEnd )
            {
                return RtfHelper.AppendTextToRtf( sNewNotes,abNotes );
            }
            return RtfHelper.PrependTextToNotes( sNewNotes,abNotes );
        }

        /// <summary>
        /// Returning null gives the remoted object an infinite lease in .NET Remoting, so the proxy
        /// is not disconnected when a lease times out.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Exposes the progress label and a relay proxy to scripts; the label may be null, in which
    /// case progress reports are ignored.
    /// </summary>
    [Serializable]
	public class ApplicationProxy : ProxyBase, IApplicationInterface
	{
        private readonly Label m_oProgressLabel;
        private readonly Relay m_oRelay;
        private readonly ProtectionSuiteTestPlan m_oTestPlan;

		public ApplicationProxy( Label oProgressLabel, Relay oRelay, ProtectionSuiteTestPlan oTestPlan )
		{
            m_oProgressLabel = oProgressLabel;
			m_oRelay = oRelay;
            m_oTestPlan = oTestPlan;
		}

        private delegate void ShowProgressDelegate( string sProgress );

        /// <summary>
        /// When called off the UI thread, this queues itself on the label's thread with BeginInvoke
        /// and returns without waiting; on the UI thread it sets the text and calls Refresh so the
        /// label repaints straight away.
        /// </summary>
        public void ShowProgress( string sProgress )
        {
            if( m_oProgressLabel == null )
                return;

            if( m_oProgressLabel.InvokeRequired )
            {
                m_oProgressLabel.BeginInvoke( new ShowProgressDelegate( ShowProgress ), new object[] { sProgress } );
                return;
            }

            m_oProgressLabel.Text = sProgress;
            m_oProgressLabel.Refresh();
        }

        /// <summary>
        /// Builds a new RelayProxy over the same relay and test plan on every read, so two reads
        /// return different proxy objects.
        /// </summary>
        public IRelayInterface Relay
        {
            get
            {
                return new RelayProxy( m_oRelay, m_oTestPlan );
            }
        }
    }
}
