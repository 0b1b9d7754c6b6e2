/*
 * Plain data-holder classes with only auto-implemented get/set properties and no methods,
 * constructors or validation, so every value is whatever a caller or mapper assigns. In a new
 * object, ints start at 0, bools at false, and strings, lists, nested objects and object-typed
 * properties at null. Ic carries a long flat set of fields. NetPriceVersusIncome nests a
 * DataPoints, and DemographicModel holds a list of Value rows, while DataPoints and
 * NetPriceRankings keep their values as untyped objects.
 */
using System.Collections.Generic;

namespace SellaFen
{
    public class Ic
    {
        /// <summary>
        /// Both `id` and `Id` exist, and since C# names are case-sensitive they are separate
        /// properties with separate storage, so assigning one leaves the other at 0.
        /// </summary>
        public int id { get; set; }

        public int Id { get; set; }
        public int UnitId { get; set; }

        /// <summary>
        /// Numbered siblings here do not share one type: Peo3Istr is an int while the other
        /// Peo…Istr properties are bool, so code treating them as a series must handle each type
        /// separately.
        /// </summary>
        public bool Peo1Istr { get; set; }

        public bool Peo2Istr { get; set; }

        public int Peo3Istr { get; set; }

        public bool Peo4Istr { get; set; }

        public bool Peo5Istr { get; set; }

        public bool Peo6Istr { get; set; }

        public int Cntlaffi { get; set; }

        public int Pubprime { get; set; }

        public int Pubsecon { get; set; }

        public int Relaffil { get; set; }

        /// <summary>
        /// Likewise Level1 to Level4 and Level12 are bool, while Level5 to Level8 and Level17 to
        /// Level19 are int.
        /// </summary>
        public bool Level1 { get; set; }

        public bool Level2 { get; set; }

        public bool Level3 { get; set; }

        public bool Level4 { get; set; }

        public int Level5 { get; set; }

        public int Level6 { get; set; }

        public int Level7 { get; set; }

        public int Level8 { get; set; }

        public bool Level12 { get; set; }

        public int Level17 { get; set; }

        public int Level18 { get; set; }

        public int Level19 { get; set; }

        public int Openadmp { get; set; }

        public int Admcon1 { get; set; }

        public int Admcon2 { get; set; }

        public int Admcon3 { get; set; }

        public int Admcon4 { get; set; }

        public int Admcon5 { get; set; }

        public int Admcon6 { get; set; }

        public int Admcon7 { get; set; }

        public int Admcon8 { get; set; }

        public int Admcon9 { get; set; }

        public int Appdate { get; set; }

        /// <summary>
        /// From here on, many value properties are paired with a string property of the same name
        /// prefixed by X, such as Xapplcnm before Applcnm. Each pair is two independent
        /// auto-properties, and nothing links them or checks one against the other.
        /// </summary>
        public string Xapplcnm { get; set; }

        public int Applcnm { get; set; }

        public string Xapplcnw { get; set; }

        public int Applcnw { get; set; }

        public string Xadmssnm { get; set; }

        public int Admssnm { get; set; }

        public string Xadmssnw { get; set; }

        public int Admssnw { get; set; }

        public string Xenrlftm { get; set; }

        public int Enrlftm { get; set; }

        public string Xenrlftw { get; set; }

        public int Enrlftw { get; set; }

        public string Xenrlptm { get; set; }

        public int Enrlptm { get; set; }

        public string Xenrlptw { get; set; }

        public int Enrlptw { get; set; }

        public int Satactdt { get; set; }

        public string Xsatnum { get; set; }

        public int Satnum { get; set; }

        public string Xsatpct { get; set; }

        public int Satpct { get; set; }

        public string Xactnum { get; set; }

        public int Actnum { get; set; }

        public string Xactpct { get; set; }

        public int Actpct { get; set; }

        public string Xsatvr25 { get; set; }

        /// <summary>
        /// Satvr25 and its siblings are typed object, unlike the int Actcm25 further down, so they
        /// accept a value of any type and readers must test or cast before doing arithmetic.
        /// </summary>
        public object Satvr25 { get; set; }

        public string Xsatvr75 { get; set; }

        public object Satvr75 { get; set; }

        public string Xsatmt25 { get; set; }

        public object Satmt25 { get; set; }

        public string Xsatmt75 { get; set; }

        public object Satmt75 { get; set; }

        public string Xsatwr25 { get; set; }

        public object Satwr25 { get; set; }

        public string Xsatwr75 { get; set; }

        public object Satwr75 { get; set; }

        public string Xactcm25 { get; set; }

        public int Actcm25 { get; set; }

        public string Xactcm75 { get; set; }

        public int Actcm75 { get; set; }

        public string Xacten25 { get; set; }

        public int Acten25 { get; set; }

        public string Xacten75 { get; set; }

        public int Acten75 { get; set; }

        public string Xactmt25 { get; set; }

        public int Actmt25 { get; set; }

        public string Xactmt75 { get; set; }

        public int Actmt75 { get; set; }

        public string Xactwr25 { get; set; }

        public object Actwr25 { get; set; }

        public string Xactwr75 { get; set; }

        public object Actwr75 { get; set; }

        public int Credits1 { get; set; }

        public int Credits2 { get; set; }

        public int Credits3 { get; set; }

        public int Credits4 { get; set; }

        public int Slo5 { get; set; }

        public int Slo51 { get; set; }

        public int Slo52 { get; set; }

        public int Slo53 { get; set; }

        public int Slo6 { get; set; }

        public int Slo7 { get; set; }

        public int Slo8 { get; set; }

        public int Slo81 { get; set; }

        public int Slo82 { get; set; }

        public int Slo83 { get; set; }

        public int Slo9 { get; set; }

        public int Yrscoll { get; set; }

        public int Stusrv1 { get; set; }

        public int Stusrv2 { get; set; }

        public int Stusrv3 { get; set; }

        public int Stusrv4 { get; set; }

        public int Stusrv8 { get; set; }

        public int Stusrv9 { get; set; }

        public int Libfac { get; set; }

        public int Athassoc { get; set; }

        public int Assoc1 { get; set; }

        public int Assoc2 { get; set; }

        public int Assoc3 { get; set; }

        public int Assoc4 { get; set; }

        public int Assoc5 { get; set; }

        public int Assoc6 { get; set; }

        public int Sport1 { get; set; }

        public int Confno1 { get; set; }

        public int Sport2 { get; set; }

        public int Confno2 { get; set; }

        public int Sport3 { get; set; }

        public int Confno3 { get; set; }

        public int Sport4 { get; set; }

        public int Confno4 { get; set; }

        public int Calsys { get; set; }

        /// <summary>
        /// Not every X-prefixed name matches its partner once the X is removed: Xappfeeu precedes
        /// Applfeeu, Xbordamt precedes Boardamt, Xrmbdamt precedes Rmbrdamt and Xdisabpc precedes
        /// Disabpct. Any pairing done by stripping the prefix would miss these.
        /// </summary>
        public string Xappfeeu { get; set; }

        public int Applfeeu { get; set; }

        public string Xappfeeg { get; set; }

        public int Applfeeg { get; set; }

        public int FtUg { get; set; }

        public int FtFtug { get; set; }

        public int Ftgdnidp { get; set; }

        public int PtUg { get; set; }

        public int PtFtug { get; set; }

        public int Ptgdnidp { get; set; }

        public int Docpp { get; set; }

        public int Docppsp { get; set; }

        public int Tuitvary { get; set; }

        public int Room { get; set; }

        public string Xroomcap { get; set; }

        public int Roomcap { get; set; }

        public int Board { get; set; }

        public string Xmealswk { get; set; }

        public object Mealswk { get; set; }

        public string Xroomamt { get; set; }

        public object Roomamt { get; set; }

        public string Xbordamt { get; set; }

        public object Boardamt { get; set; }

        public string Xrmbdamt { get; set; }

        public int Rmbrdamt { get; set; }

        public int Alloncam { get; set; }

        public string Xenrlm { get; set; }

        public int Enrlm { get; set; }

        public string Xenrlw { get; set; }

        public int Enrlw { get; set; }

        public string Xenrlt { get; set; }

        public int Enrlt { get; set; }

        public string Xapplcn { get; set; }

        public int Applcn { get; set; }

        public string Xadmssn { get; set; }

        public int Admssn { get; set; }

        public string Xenrlft { get; set; }

        public int Enrlft { get; set; }

        public string Xenrlpt { get; set; }

        public int Enrlpt { get; set; }

        public int Tuitpl { get; set; }

        public int Tuitpl1 { get; set; }

        public int Tuitpl2 { get; set; }

        public int Tuitpl3 { get; set; }

        public int Tuitpl4 { get; set; }

        public int Disab { get; set; }

        public string Xdisabpc { get; set; }

        public object Disabpct { get; set; }

        public int Distnced { get; set; }

        public int Dstnced1 { get; set; }

        public int Dstnced2 { get; set; }

        public int Dstnced3 { get; set; }

        /// <summary>
        /// Hd here is typed object, whereas SuggestedCollegeDetail declares its Hd property with
        /// the type Hd, so a value stored in this one is unchecked and needs a cast.
        /// </summary>
        public object Hd { get; set; }
    }

    /// <summary>
    /// values is a List&lt;object&gt; that stays null until assigned, so callers must null-check it
    /// before iterating, and each element must be cast before use.
    /// </summary>
    public class DataPoints
    {
        public int id { get; set; }
        public List<object> values { get; set; }
    }

    /// <summary>
    /// Wraps one DataPoints with an ExpectedError double, which default to null and 0.0. Nothing
    /// relates the error to the points.
    /// </summary>
    public class NetPriceVersusIncome
    {
        public int id { get; set; }
        public DataPoints DataPoints { get; set; }
        public double ExpectedError { get; set; }
    }

    /// <summary>
    /// Same shape as DataPoints, an id plus a List&lt;object&gt;, but a distinct class, so an
    /// instance of one cannot be assigned where the other is expected.
    /// </summary>
    public class NetPriceRankings
    {
        public int id { get; set; }
        public List<object> values { get; set; }
    }

    /// <summary>
    /// One row of a DemographicModel. TotalAll is stored rather than computed, so nothing keeps it
    /// equal to TotalFemale plus TotalMale. The four percentage doubles are also set independently,
    /// and no code checks their range or that the male and female shares add up.
    /// </summary>
    public class Value
    {

        public int id { get; set; }
        /// <summary>
        /// CipCode is a double, so equality comparisons see its exact floating-point value.
        /// </summary>
        public double CipCode { get; set; }

        public string Major { get; set; }

        public int TotalFemale { get; set; }

        public int TotalMale { get; set; }

        public int TotalAll { get; set; }

        public bool Preferred { get; set; }

        public double PercentMaleInMajor { get; set; }

        public double PercentFemaleInMajor { get; set; }

        public double PercentMaleInSchool { get; set; }

        public double PercentFemaleInSchool { get; set; }
    }

    /// <summary>
    /// Unlike DataPoints, values here is typed List&lt;Value&gt;, so elements need no cast, but the
    /// list is still null until assigned.
    /// </summary>
    public class DemographicModel
    {
        public int id { get; set; }

        public List<Value> values { get; set; }
    }
}
