/*
 * Holds one record as plain settable properties: ints, strings, a pair of doubles and one bool
 * describe a single entry, and a long run of lists carries attached rows. All of those lists but
 * one have elements typed as object. Nothing is initialized, validated or linked between
 * properties, so each auto-property keeps its own backing field and a caller fills whichever ones
 * it needs, in any order. The only logic is CollegeAddress, which rebuilds a string from City and
 * Stabbr on every read. The only other type referenced is EstimateSaton2400Scale, as a list
 * element.
 */
using System;
using System.Collections.Generic;

namespace SellaFen
{

    /// <summary>
    /// There is no constructor, so the compiler's default one leaves every int at 0, Longitud and
    /// Latitude at 0.0, Openpubl false, and every string and list null. Code reading a fresh
    /// instance must expect those defaults, not empty strings or empty lists.
    /// </summary>
    public class Hd
    {
        /// <summary>
        /// Lowercase id and Id are two distinct properties because C# names are case-sensitive.
        /// Each has its own backing field, so assigning one leaves the other unchanged and the two
        /// can disagree, for example id = 5 while Id is still 0.
        /// </summary>
        public int id { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// UnitId, like Id, is an independent int with no uniqueness or sign check. Zero, negative
        /// or duplicate values are stored as given, and nothing here ties UnitId to Id, id or
        /// NewId.
        /// </summary>
        public int UnitId { get; set; }
        /// <summary>
        /// The strings in this block accept null, empty or any text, with no trimming or format
        /// check. Addr and Zip are stored but are never read by CollegeAddress, so changing them
        /// does not alter that string.
        /// </summary>
        public string Instnm { get; set; }
        public string Addr { get; set; }
        public string City { get; set; }
        public string Stabbr { get; set; }
        /// <summary>
        /// This read-only computed property has no backing field and no setter. Each get rebuilds
        /// the text from the current City and Stabbr, so a later change to either shows up on the
        /// next read and there is nothing to keep in sync.
        /// </summary>
        public string CollegeAddress
        {
            get {
                // String concatenation treats a null operand as empty, so this line does not throw
                // on missing parts. City "Town" with Stabbr "AB" gives "Town, AB", City null with
                // Stabbr "AB" gives ", AB", and both null gives ", " with the separator still
                // present.
                return City + ", " + Stabbr;
            }
        }
        /// <summary>
        /// Zip is held as a string, so text such as "01234" keeps its leading zero and any hyphen
        /// exactly as assigned; nothing here parses or normalizes it.
        /// </summary>
        public string Zip { get; set; }
        /// <summary>
        /// Fips, Obereg and the int properties after them default to 0 and take any 32-bit signed
        /// value. A reader therefore cannot tell a property that was never set from one set
        /// explicitly to 0.
        /// </summary>
        public int Fips { get; set; }
        public int Obereg { get; set; }
        public string Chfnm { get; set; }
        public string Chftitle { get; set; }
        public string Gentele { get; set; }
        public string Faxtele { get; set; }
        /// <summary>
        /// Ein and OpeId are stored as int, so a value must lie between -2,147,483,648 and
        /// 2,147,483,647. Any leading zero in a textual form is lost, for example text "0123"
        /// parsed to int is held as 123.
        /// </summary>
        public int Ein { get; set; }
        public int OpeId { get; set; }
        public int Opeflag { get; set; }
        /// <summary>
        /// Webaddr and the URL-named strings after it are plain text. The class does not check that
        /// they form a valid URI, so a consumer that builds a Uri from them has to handle null,
        /// empty or malformed input itself.
        /// </summary>
        public string Webaddr { get; set; }
        public string Adminurl { get; set; }
        public string Faidurl { get; set; }
        public string Applurl { get; set; }
        public string Npricurl { get; set; }
        /// <summary>
        /// Sector, Iclevel and Control are unconstrained ints with no enum or range behind them.
        /// Code that switches on their values has to cope with numbers outside the set it expects,
        /// including the default 0.
        /// </summary>
        public int Sector { get; set; }
        public int Iclevel { get; set; }
        public int Control { get; set; }
        public int Hloffer { get; set; }
        public int Ugoffer { get; set; }
        public int Groffer { get; set; }
        public int Hdegofr1 { get; set; }
        public int Deggrant { get; set; }
        public int Hbcu { get; set; }
        public int Hospital { get; set; }
        public int Medical { get; set; }
        public int Tribal { get; set; }
        public int Locale { get; set; }
        /// <summary>
        /// Openpubl is the class's only bool and is non-nullable, so it defaults to false. An
        /// instance where it was never assigned reads the same as one assigned false.
        /// </summary>
        public bool Openpubl { get; set; }
        public string Act { get; set; }
        /// <summary>
        /// NewId is another standalone int. Updating id, Id or UnitId does not touch it, and it
        /// does not touch them.
        /// </summary>
        public int NewId { get; set; }
        /// <summary>
        /// Deathyr is an int and Closedat is a string, and nothing keeps the two consistent. Either
        /// can be set while the other stays at 0 or null.
        /// </summary>
        public int Deathyr { get; set; }
        public string Closedat { get; set; }
        public int Cyactive { get; set; }
        public int Postsec { get; set; }
        public int Pseflag { get; set; }
        public int Pset4Flg { get; set; }
        public int Rptmth { get; set; }
        /// <summary>
        /// Ialias is a single string, not a list, so holding several values means packing them into
        /// one text that this class neither splits nor checks.
        /// </summary>
        public string Ialias { get; set; }
        public int Instcat { get; set; }
        public int Ccbasic { get; set; }
        public int Ccipug { get; set; }
        public int Ccipgrad { get; set; }
        public int Ccugprof { get; set; }
        public int Ccenrprf { get; set; }
        public int Ccsizset { get; set; }
        public int Carnegie { get; set; }
        public int Landgrnt { get; set; }
        public int Instsize { get; set; }
        public int Cbsa { get; set; }
        public int Cbsatype { get; set; }
        public int Csa { get; set; }
        public int Necta { get; set; }
        public int F1Systyp { get; set; }
        /// <summary>
        /// F1Systyp, F1Sysnam and F1Syscod belong together only by their name prefix. The class
        /// does not require F1Sysnam to be set when F1Syscod is nonzero, or the reverse.
        /// </summary>
        public string F1Sysnam { get; set; }
        public int F1Syscod { get; set; }
        public int Countycd { get; set; }
        /// <summary>
        /// Countynm and Countycd follow the same pattern: an int and a string set independently,
        /// with no lookup or check that they agree.
        /// </summary>
        public string Countynm { get; set; }
        public int Cngdstcd { get; set; }
        /// <summary>
        /// Longitud and Latitude are separate doubles that are both 0.0 until set, so an unset pair
        /// cannot be told apart from a real 0,0. The double type also lets them hold NaN or
        /// infinity, and no range check is made.
        /// </summary>
        public double Longitud { get; set; }
        public double Latitude { get; set; }
        /// <summary>
        /// From here to the end each property is a list whose elements are typed as object. Reading
        /// an element needs a cast or a pattern match, and a wrong cast throws InvalidCastException
        /// at run time rather than failing at compile time.
        /// </summary>
        public List<object> Accreditation { get; set; }
        /// <summary>
        /// The class never creates these lists; each starts null. Code must assign a new list
        /// before calling Add, and must null-check before reading Count or running foreach, or a
        /// NullReferenceException follows.
        /// </summary>
        public List<object> AccreditationAccr { get; set; }
        public List<object> AccreditationPrev01 { get; set; }
        public List<object> C4ormore2dig { get; set; }
        public List<object> C4ormoreCip { get; set; }
        public List<object> Ca { get; set; }
        public List<object> Ca2dig { get; set; }
        public List<object> Ca2digPrev01 { get; set; }
        public List<object> Ca2digPrev02 { get; set; }
        public List<object> Ca2digPrev03 { get; set; }
        public List<object> Ca2digPrev04 { get; set; }
        public List<object> Ca2digPrev05 { get; set; }
        /// <summary>
        /// Properties ending in prev01 to prev05, in either letter case, are ordinary independent
        /// lists. No code here links a suffixed list to its unsuffixed base, so filling Ca does not
        /// fill Caprev01 or any other variant.
        /// </summary>
        public List<object> Caprev01 { get; set; }
        public List<object> Caprev02 { get; set; }
        public List<object> Caprev03 { get; set; }
        public List<object> Caprev04 { get; set; }
        public List<object> Caprev05 { get; set; }
        /// <summary>
        /// Assigning a list shares it rather than copying it, because List&lt;object&gt; is a
        /// reference type. If one instance is placed in both Cb and Cbprev01, a change made through
        /// one property is visible through the other.
        /// </summary>
        public List<object> Cb { get; set; }
        public List<object> Cbprev01 { get; set; }
        public List<object> Cbprev02 { get; set; }
        public List<object> Cbprev03 { get; set; }
        public List<object> Cbprev04 { get; set; }
        public List<object> Cbprev05 { get; set; }
        public List<object> Cc { get; set; }
        public List<object> Ccip { get; set; }
        public List<object> CcipPrev01 { get; set; }
        public List<object> CcipPrev02 { get; set; }
        public List<object> CcipPrev03 { get; set; }
        public List<object> CcipPrev04 { get; set; }
        public List<object> CcipPrev05 { get; set; }
        public List<object> Ccprev01 { get; set; }
        public List<object> Cdep { get; set; }
        public List<object> Chd { get; set; }
        public List<object> ChdPrev01 { get; set; }
        public List<object> Chdr { get; set; }
        public List<object> ChdrPrev01 { get; set; }
        public List<object> Cic { get; set; }
        public List<object> CicPrev01 { get; set; }
        public List<object> CicPrev02 { get; set; }
        public List<object> CicPrev03 { get; set; }
        public List<object> CicPrev04 { get; set; }
        public List<object> CicPrev05 { get; set; }
        /// <summary>
        /// Like every list here, Cre and its variants allow null elements and duplicates. A Count
        /// therefore includes null entries, and code that reads members of elements must skip them.
        /// </summary>
        public List<object> Cre { get; set; }
        public List<object> CrePrev01 { get; set; }
        public List<object> CrePrev02 { get; set; }
        public List<object> CrePrev03 { get; set; }
        public List<object> CrePrev04 { get; set; }
        public List<object> CrePrev05 { get; set; }
        public List<object> Csubba2dig { get; set; }
        public List<object> CsubbaCip { get; set; }
        public List<object> Dfr { get; set; }
        public List<object> EadaInstLevel { get; set; }
        public List<object> EadaInstLevelPrev01 { get; set; }
        public List<object> EadaSchools { get; set; }
        public List<object> EadaSchoolsPrev01 { get; set; }
        public List<object> Eap { get; set; }
        public List<object> EapPrev01 { get; set; }
        public List<object> EapPrev02 { get; set; }
        public List<object> EapPrev03 { get; set; }
        public List<object> EapPrev04 { get; set; }
        public List<object> EapPrev05 { get; set; }
        /// <summary>
        /// The Ef-prefixed lists up to EfPrev01 form a group by name only; they are not gathered
        /// into any collection. Processing all of them takes one explicit statement per property,
        /// and a new variant is not picked up automatically.
        /// </summary>
        public List<object> Ef { get; set; }
        public List<object> EfA { get; set; }
        public List<object> EfAcp { get; set; }
        public List<object> EfAcpPrev01 { get; set; }
        public List<object> EfAcpPrev02 { get; set; }
        public List<object> EfAcpPrev03 { get; set; }
        public List<object> EfAcpPrev04 { get; set; }
        public List<object> EfAdist { get; set; }
        public List<object> EfAdistPrev01 { get; set; }
        public List<object> EfAnr { get; set; }
        public List<object> EfAnrPrev01 { get; set; }
        public List<object> EfAnrPrev02 { get; set; }
        public List<object> EfAnrPrev03 { get; set; }
        public List<object> EfAnrPrev04 { get; set; }
        public List<object> EfAnrPrev05 { get; set; }
        public List<object> EfAprev01 { get; set; }
        public List<object> EfAprev02 { get; set; }
        public List<object> EfAprev03 { get; set; }
        public List<object> EfAprev04 { get; set; }
        public List<object> EfAprev05 { get; set; }
        public List<object> EfArk { get; set; }
        public List<object> EfArkPrev01 { get; set; }
        public List<object> EfArkPrev02 { get; set; }
        public List<object> EfArkPrev03 { get; set; }
        public List<object> EfArkPrev04 { get; set; }
        public List<object> EfB { get; set; }
        public List<object> EfBprev01 { get; set; }
        public List<object> EfBprev02 { get; set; }
        public List<object> EfBprev03 { get; set; }
        public List<object> EfBprev04 { get; set; }
        public List<object> EfBprev05 { get; set; }
        public List<object> EfC { get; set; }
        public List<object> EfCp { get; set; }
        public List<object> EfCpPrev01 { get; set; }
        public List<object> EfCpPrev02 { get; set; }
        public List<object> EfCpPrev03 { get; set; }
        public List<object> EfCpPrev04 { get; set; }
        public List<object> EfCpPrev05 { get; set; }
        public List<object> EfCprev01 { get; set; }
        public List<object> EfCprev02 { get; set; }
        public List<object> EfCprev03 { get; set; }
        public List<object> EfCprev04 { get; set; }
        public List<object> EfCprev05 { get; set; }
        /// <summary>
        /// EfD, EfD1 and EfD2 are three separate properties of the same type. Assigning to the
        /// wrong one compiles without warning, so the digit in the name is the only guard against a
        /// mix-up.
        /// </summary>
        public List<object> EfD { get; set; }
        public List<object> EfD1 { get; set; }
        public List<object> EfD2 { get; set; }
        public List<object> EfDprev01 { get; set; }
        public List<object> EfDprev02 { get; set; }
        public List<object> EfDprev03 { get; set; }
        public List<object> EfDprev04 { get; set; }
        public List<object> EfDprev05 { get; set; }
        public List<object> EfE { get; set; }
        public List<object> Efest { get; set; }
        public List<object> EfestPrev01 { get; set; }
        public List<object> EfestPrev02 { get; set; }
        public List<object> Effy { get; set; }
        public List<object> EffyPrev01 { get; set; }
        public List<object> EffyPrev02 { get; set; }
        public List<object> EffyPrev03 { get; set; }
        public List<object> EffyPrev04 { get; set; }
        public List<object> EffyPrev05 { get; set; }
        public List<object> EfHd { get; set; }
        public List<object> EfHdPrev01 { get; set; }
        public List<object> EfHdr { get; set; }
        public List<object> EfHdrPrev01 { get; set; }
        public List<object> Efia { get; set; }
        public List<object> EfiaPrev01 { get; set; }
        public List<object> EfiaPrev02 { get; set; }
        public List<object> EfiaPrev03 { get; set; }
        public List<object> EfiaPrev04 { get; set; }
        public List<object> EfiaPrev05 { get; set; }
        public List<object> EfIc { get; set; }
        public List<object> EfIcPrev01 { get; set; }
        public List<object> EfIcPrev02 { get; set; }
        public List<object> EfIcPrev03 { get; set; }
        public List<object> EfIcPrev04 { get; set; }
        public List<object> EfIcPrev05 { get; set; }
        public List<object> EfPrev01 { get; set; }
        /// <summary>
        /// EstimateSaton2400Scale is the one list with a typed element, so its items need no cast.
        /// The property shares its type's name, which C# allows; inside Hd the compiler decides
        /// from context whether the name means the property or the type, so static members of the
        /// type remain reachable. Like the rest, it is null until assigned.
        /// </summary>
        public List<EstimateSaton2400Scale> EstimateSaton2400Scale { get; set; }
        /// <summary>
        /// The F-prefixed run from F through Fprev04 follows the same pattern. Each list is
        /// independently null until assigned and accepts elements of any runtime type, boxed value
        /// types included.
        /// </summary>
        public List<object> F { get; set; }
        public List<object> Fa { get; set; }
        public List<object> FaHd { get; set; }
        public List<object> FaHdPrev01 { get; set; }
        public List<object> Faprev01 { get; set; }
        public List<object> Faprev02 { get; set; }
        public List<object> Faprev03 { get; set; }
        public List<object> Faprev04 { get; set; }
        public List<object> Faprev05 { get; set; }
        public List<object> Fb { get; set; }
        public List<object> Fbprev01 { get; set; }
        public List<object> Fbprev02 { get; set; }
        public List<object> Fbprev03 { get; set; }
        public List<object> Fbprev04 { get; set; }
        public List<object> Fbprev05 { get; set; }
        public List<object> Fc { get; set; }
        public List<object> Fc5 { get; set; }
        public List<object> Fc5Prev01 { get; set; }
        public List<object> Fc5Prev02 { get; set; }
        public List<object> Fc5Prev03 { get; set; }
        public List<object> Fcn { get; set; }
        public List<object> FcnPrev01 { get; set; }
        public List<object> FcnPrev02 { get; set; }
        public List<object> Fcprev01 { get; set; }
        public List<object> Fcprev02 { get; set; }
        public List<object> Fcprev03 { get; set; }
        public List<object> Fcprev04 { get; set; }
        public List<object> Fcprev05 { get; set; }
        public List<object> Fd { get; set; }
        public List<object> Fdprev01 { get; set; }
        public List<object> Fdprev02 { get; set; }
        public List<object> Fdprev03 { get; set; }
        public List<object> Fdprev04 { get; set; }
        public List<object> Fdprev05 { get; set; }
        public List<object> Fe { get; set; }
        public List<object> Feprev01 { get; set; }
        public List<object> Feprev02 { get; set; }
        public List<object> Feprev03 { get; set; }
        public List<object> Feprev04 { get; set; }
        public List<object> Feprev05 { get; set; }
        /// <summary>
        /// Ff1, Ff1a, Ff1aF and Ff1aG are distinct properties despite the shared prefix, and each
        /// has its own Prev01 to Prev05 lists. Putting data in a similarly named one compiles
        /// silently, because they all have the same type.
        /// </summary>
        public List<object> Ff { get; set; }
        public List<object> Ff1 { get; set; }
        public List<object> Ff1a { get; set; }
        public List<object> Ff1aF { get; set; }
        public List<object> Ff1aFprev01 { get; set; }
        public List<object> Ff1aFprev02 { get; set; }
        public List<object> Ff1aFprev03 { get; set; }
        public List<object> Ff1aFprev04 { get; set; }
        public List<object> Ff1aFprev05 { get; set; }
        public List<object> Ff1aG { get; set; }
        public List<object> Ff1aGprev01 { get; set; }
        public List<object> Ff1aGprev02 { get; set; }
        public List<object> Ff1aGprev03 { get; set; }
        public List<object> Ff1aGprev04 { get; set; }
        public List<object> Ff1aGprev05 { get; set; }
        public List<object> Ff1aPrev01 { get; set; }
        public List<object> Ff1aPrev02 { get; set; }
        public List<object> Ff1aPrev03 { get; set; }
        public List<object> Ff1aPrev04 { get; set; }
        public List<object> Ff1aPrev05 { get; set; }
        public List<object> Ff1Prev01 { get; set; }
        public List<object> Ff1Prev02 { get; set; }
        public List<object> Ff1Prev03 { get; set; }
        public List<object> Ff1Prev04 { get; set; }
        public List<object> Ff1Prev05 { get; set; }
        public List<object> Ff2 { get; set; }
        public List<object> Ff2Prev01 { get; set; }
        public List<object> Ff2Prev02 { get; set; }
        public List<object> Ff2Prev03 { get; set; }
        public List<object> Ff2Prev04 { get; set; }
        public List<object> Ff2Prev05 { get; set; }
        public List<object> Ff3 { get; set; }
        public List<object> Ff3Prev01 { get; set; }
        public List<object> Ff3Prev02 { get; set; }
        public List<object> Ff3Prev03 { get; set; }
        public List<object> Ff3Prev04 { get; set; }
        public List<object> Ff3Prev05 { get; set; }
        public List<object> Ffprev01 { get; set; }
        public List<object> Ffprev02 { get; set; }
        public List<object> Ffprev03 { get; set; }
        public List<object> Ffprev04 { get; set; }
        public List<object> Ffprev05 { get; set; }
        public List<object> Fg { get; set; }
        public List<object> Fgprev01 { get; set; }
        public List<object> Fgprev02 { get; set; }
        public List<object> Fgprev03 { get; set; }
        public List<object> Fgprev04 { get; set; }
        public List<object> Fgprev05 { get; set; }
        public List<object> Fh { get; set; }
        public List<object> Fhd { get; set; }
        public List<object> Fhdr { get; set; }
        public List<object> Fhprev01 { get; set; }
        public List<object> Fhprev02 { get; set; }
        public List<object> Fhprev03 { get; set; }
        public List<object> Fhprev04 { get; set; }
        public List<object> Fhprev05 { get; set; }
        public List<object> Fi { get; set; }
        public List<object> Fic { get; set; }
        public List<object> FicPrev01 { get; set; }
        public List<object> FicPrev02 { get; set; }
        public List<object> FicPrev03 { get; set; }
        public List<object> FicPrev04 { get; set; }
        public List<object> FicPrev05 { get; set; }
        public List<object> Fiprev01 { get; set; }
        public List<object> Fiprev02 { get; set; }
        public List<object> Fiprev03 { get; set; }
        public List<object> Fiprev04 { get; set; }
        public List<object> Fiprev05 { get; set; }
        public List<object> Fj { get; set; }
        public List<object> Fjprev01 { get; set; }
        public List<object> Fjprev02 { get; set; }
        public List<object> Fjprev03 { get; set; }
        public List<object> Fjprev04 { get; set; }
        public List<object> Fjprev05 { get; set; }
        public List<object> Fk { get; set; }
        public List<object> Fkprev01 { get; set; }
        public List<object> Fkprev02 { get; set; }
        public List<object> Fkprev03 { get; set; }
        public List<object> Fkprev04 { get; set; }
        public List<object> Fkprev05 { get; set; }
        /// <summary>
        /// Flags and its variants hold object elements, and nothing limits them to bool or to any
        /// flag type. A reader has to check each element's runtime type before using it.
        /// </summary>
        public List<object> Flags { get; set; }
        public List<object> FlagsPrev01 { get; set; }
        public List<object> FlagsPrev02 { get; set; }
        public List<object> FlagsPrev03 { get; set; }
        public List<object> FlagsPrev04 { get; set; }
        public List<object> FlagsPrev05 { get; set; }
        public List<object> Fprev01 { get; set; }
        public List<object> Fprev02 { get; set; }
        public List<object> Fprev03 { get; set; }
        public List<object> Fprev04 { get; set; }
        /// <summary>
        /// Gr, Gr200, GrAth, GrAthAid and GrL2 each have their own Prev01 to Prev05 lists, while
        /// GrRv stands alone. Code that walks the Gr family must list each of these properties by
        /// hand.
        /// </summary>
        public List<object> Gr { get; set; }
        public List<object> Gr200 { get; set; }
        public List<object> Gr200Prev01 { get; set; }
        public List<object> Gr200Prev02 { get; set; }
        public List<object> Gr200Prev03 { get; set; }
        public List<object> Gr200Prev04 { get; set; }
        public List<object> Gr200Prev05 { get; set; }
        public List<object> GrAth { get; set; }
        public List<object> GrAthAid { get; set; }
        public List<object> GrAthAidPrev01 { get; set; }
        public List<object> GrAthAidPrev02 { get; set; }
        public List<object> GrAthAidPrev03 { get; set; }
        public List<object> GrAthAidPrev04 { get; set; }
        public List<object> GrAthAidPrev05 { get; set; }
        public List<object> GrAthPrev01 { get; set; }
        public List<object> GrAthPrev02 { get; set; }
        public List<object> GrAthPrev03 { get; set; }
        public List<object> GrAthPrev04 { get; set; }
        public List<object> GrAthPrev05 { get; set; }
        public List<object> GrL2 { get; set; }
        public List<object> GrL2Prev01 { get; set; }
        public List<object> GrL2Prev02 { get; set; }
        public List<object> GrL2Prev03 { get; set; }
        public List<object> GrL2Prev04 { get; set; }
        public List<object> GrL2Prev05 { get; set; }
        public List<object> GrPrev01 { get; set; }
        public List<object> GrPrev02 { get; set; }
        public List<object> GrPrev03 { get; set; }
        public List<object> GrPrev04 { get; set; }
        public List<object> GrPrev05 { get; set; }
        public List<object> GrRv { get; set; }
        /// <summary>
        /// HdPrev01 to HdPrev05 are declared as List&lt;object&gt;, not List&lt;Hd&gt;. An Hd
        /// instance stored there comes back as object and must be cast to be used as Hd, and a cast
        /// to Hd fails at run time for any other element type.
        /// </summary>
        public List<object> HdPrev01 { get; set; }
        public List<object> HdPrev02 { get; set; }
        public List<object> HdPrev03 { get; set; }
        public List<object> HdPrev04 { get; set; }
        public List<object> HdPrev05 { get; set; }
        /// <summary>
        /// The Ic family mixes single lists such as IcAbce, IcAbcf, IcHdac and IcOther with groups
        /// that carry Prev variants. Each is still a separate property, with no shared
        /// initialization.
        /// </summary>
        public List<object> Ic { get; set; }
        public List<object> IcA { get; set; }
        public List<object> IcAb { get; set; }
        public List<object> IcAbce { get; set; }
        public List<object> IcAbcf { get; set; }
        public List<object> IcAbPrev01 { get; set; }
        public List<object> IcAbPrev02 { get; set; }
        public List<object> IcActot { get; set; }
        public List<object> IcActotPrev01 { get; set; }
        public List<object> IcAprev01 { get; set; }
        public List<object> IcAprev02 { get; set; }
        public List<object> IcAprev03 { get; set; }
        public List<object> IcAprev04 { get; set; }
        public List<object> IcAprev05 { get; set; }
        public List<object> IcAy { get; set; }
        public List<object> IcAyPrev01 { get; set; }
        public List<object> IcAyPrev02 { get; set; }
        public List<object> IcAyPrev03 { get; set; }
        public List<object> IcAyPrev04 { get; set; }
        public List<object> IcAyPrev05 { get; set; }
        public List<object> IcB { get; set; }
        public List<object> IcBprev01 { get; set; }
        public List<object> IcBprev02 { get; set; }
        public List<object> IcBprev03 { get; set; }
        public List<object> IcBprev04 { get; set; }
        public List<object> IcBprev05 { get; set; }
        public List<object> IcC { get; set; }
        public List<object> IcCprev01 { get; set; }
        public List<object> IcCprev02 { get; set; }
        public List<object> IcCprev03 { get; set; }
        public List<object> IcD { get; set; }
        public List<object> IcDprev01 { get; set; }
        public List<object> IcDprev02 { get; set; }
        public List<object> IcDprev03 { get; set; }
        public List<object> IcDprev04 { get; set; }
        public List<object> IcE { get; set; }
        public List<object> IcEprev01 { get; set; }
        public List<object> IcEprev02 { get; set; }
        public List<object> IcEprev03 { get; set; }
        public List<object> IcF { get; set; }
        public List<object> IcFprev01 { get; set; }
        public List<object> IcFprev02 { get; set; }
        public List<object> IcHd { get; set; }
        public List<object> IcHdac { get; set; }
        public List<object> IcHdPrev01 { get; set; }
        public List<object> IcHdr { get; set; }
        public List<object> IcHdrPrev01 { get; set; }
        /// <summary>
        /// IcMission and its variants have the same element type as the others, so mission-named
        /// data is no more structured than any other list here.
        /// </summary>
        public List<object> IcMission { get; set; }
        public List<object> IcMissionPrev01 { get; set; }
        public List<object> IcMissionPrev03 { get; set; }
        public List<object> IcOther { get; set; }
        public List<object> IcPrev01 { get; set; }
        public List<object> IcPrev02 { get; set; }
        public List<object> IcPrev03 { get; set; }
        public List<object> IcPrev04 { get; set; }
        public List<object> IcPrev05 { get; set; }
        public List<object> IcPy { get; set; }
        public List<object> IcPyPrev01 { get; set; }
        public List<object> IcPyPrev02 { get; set; }
        public List<object> IcPyPrev03 { get; set; }
        public List<object> IcPyPrev04 { get; set; }
        public List<object> IcPyPrev05 { get; set; }
        /// <summary>
        /// IpAy and IpPy are single lists with no Prev variants. Like the rest, they are null until
        /// assigned and are not linked to IcAy or IcPy.
        /// </summary>
        public List<object> IpAy { get; set; }
        public List<object> IpPy { get; set; }
        /// <summary>
        /// The NonCampus, OnCampus, PublicProperty, Reported and ResidenceHall groups split into
        /// Arrest, Crime, Discipline and Hate lists, and ResidenceHall adds Fire. Each group pairs
        /// these with at most one Prev01 list, and all of them are filled independently.
        /// </summary>
        public List<object> NonCampusArrest { get; set; }
        public List<object> NonCampusArrestPrev01 { get; set; }
        public List<object> NonCampusCrime { get; set; }
        public List<object> NonCampusCrimePrev01 { get; set; }
        public List<object> NonCampusDiscipline { get; set; }
        public List<object> NonCampusDisciplinePrev01 { get; set; }
        public List<object> NonCampusHate { get; set; }
        public List<object> NonCampusHatePrev01 { get; set; }
        public List<object> OnCampusArrest { get; set; }
        public List<object> OnCampusArrestPrev01 { get; set; }
        public List<object> OnCampusCrime { get; set; }
        public List<object> OnCampusCrimePrev01 { get; set; }
        public List<object> OnCampusDiscipline { get; set; }
        public List<object> OnCampusDisciplinePrev01 { get; set; }
        public List<object> OnCampusHate { get; set; }
        public List<object> OnCampusHatePrev01 { get; set; }
        public List<object> PublicPropertyArrest { get; set; }
        public List<object> PublicPropertyArrestPrev01 { get; set; }
        public List<object> PublicPropertyCrime { get; set; }
        public List<object> PublicPropertyCrimePrev01 { get; set; }
        public List<object> PublicPropertyDiscipline { get; set; }
        public List<object> PublicPropertyDisciplinePrev01 { get; set; }
        public List<object> PublicPropertyHate { get; set; }
        public List<object> PublicPropertyHatePrev01 { get; set; }
        /// <summary>
        /// PubStudentcount is a list even though its name reads like a count. Any count it holds
        /// sits inside an object element that has to be cast.
        /// </summary>
        public List<object> PubStudentcount { get; set; }
        public List<object> ReportedArrest { get; set; }
        public List<object> ReportedArrestPrev01 { get; set; }
        public List<object> ReportedCrime { get; set; }
        public List<object> ReportedCrimePrev01 { get; set; }
        public List<object> ReportedDiscipline { get; set; }
        public List<object> ReportedHate { get; set; }
        public List<object> ReportedHatePrev01 { get; set; }
        /// <summary>
        /// ResIc and ResIcPrev01 are separate from IcA and the other Ic lists. Nothing copies data
        /// between the Res and Ic groups.
        /// </summary>
        public List<object> ResIc { get; set; }
        public List<object> ResIcPrev01 { get; set; }
        public List<object> ResidenceHallArrest { get; set; }
        public List<object> ResidenceHallArrestPrev01 { get; set; }
        public List<object> ResidenceHallCrime { get; set; }
        public List<object> ResidenceHallCrimePrev01 { get; set; }
        public List<object> ResidenceHallDiscipline { get; set; }
        public List<object> ResidenceHallDisciplinePrev01 { get; set; }
        public List<object> ResidenceHallFire { get; set; }
        public List<object> ResidenceHallFirePrev01 { get; set; }
        public List<object> ResidenceHallHate { get; set; }
        public List<object> ResidenceHallHatePrev01 { get; set; }
        /// <summary>
        /// S, Sa, Sb and the other short S-prefixed names are distinct lists of object. As with
        /// EfD1 and EfD2, only the exact name separates them, so a mistyped name can land data in a
        /// neighbouring property.
        /// </summary>
        public List<object> S { get; set; }
        public List<object> Sa { get; set; }
        public List<object> Sabcef { get; set; }
        public List<object> Sabd { get; set; }
        public List<object> SabdPrev01 { get; set; }
        public List<object> SabdPrev02 { get; set; }
        public List<object> SabdPrev03 { get; set; }
        public List<object> SabdPrev04 { get; set; }
        public List<object> SabdPrev05 { get; set; }
        /// <summary>
        /// The Sal-prefixed lists hold object elements like all the others. Any numeric content has
        /// to be unboxed by the reader, and nothing here sums, sorts or compares elements.
        /// </summary>
        public List<object> SalA { get; set; }
        public List<object> SalA1 { get; set; }
        public List<object> SalA1Prev01 { get; set; }
        public List<object> SalAlt9 { get; set; }
        public List<object> SalAlt9Prev01 { get; set; }
        public List<object> SalAlt9Prev02 { get; set; }
        public List<object> SalAlt9Prev03 { get; set; }
        public List<object> SalAlt9Prev04 { get; set; }
        public List<object> SalAlt9Prev05 { get; set; }
        public List<object> SalAprev01 { get; set; }
        public List<object> SalAprev02 { get; set; }
        public List<object> SalAprev03 { get; set; }
        public List<object> SalAprev04 { get; set; }
        public List<object> SalAprev05 { get; set; }
        public List<object> SalAs { get; set; }
        public List<object> SalB { get; set; }
        public List<object> SalBprev01 { get; set; }
        public List<object> SalBprev02 { get; set; }
        public List<object> SalBprev03 { get; set; }
        public List<object> SalBprev04 { get; set; }
        public List<object> SalBprev05 { get; set; }
        public List<object> SalBs { get; set; }
        public List<object> SalFaculty { get; set; }
        public List<object> SalFacultyPrev01 { get; set; }
        public List<object> SalFacultyPrev02 { get; set; }
        public List<object> SalFacultyPrev03 { get; set; }
        public List<object> SalFacultyPrev04 { get; set; }
        public List<object> SalFacultyPrev05 { get; set; }
        public List<object> SalHd { get; set; }
        public List<object> SalHdPrev01 { get; set; }
        public List<object> SalHdr { get; set; }
        public List<object> SalHdrPrev01 { get; set; }
        public List<object> SalIc { get; set; }
        public List<object> SalIcPrev01 { get; set; }
        public List<object> SalIcPrev02 { get; set; }
        public List<object> SalIcPrev03 { get; set; }
        public List<object> SalIcPrev04 { get; set; }
        public List<object> SalIcPrev05 { get; set; }
        public List<object> SalIs { get; set; }
        public List<object> SalIsPrev01 { get; set; }
        public List<object> SalNis { get; set; }
        public List<object> SalNisPrev01 { get; set; }
        public List<object> Sb { get; set; }
        public List<object> Scn { get; set; }
        public List<object> ScnPrev01 { get; set; }
        public List<object> ScnPrev02 { get; set; }
        public List<object> ScnPrev03 { get; set; }
        public List<object> ScnPrev04 { get; set; }
        public List<object> ScnPrev05 { get; set; }
        /// <summary>
        /// Scorecard and ScorecardPrev01 are one more current and previous pair. Nothing keeps
        /// their lengths or element order in step with each other.
        /// </summary>
        public List<object> Scorecard { get; set; }
        public List<object> ScorecardPrev01 { get; set; }
        public List<object> Se { get; set; }
        public List<object> Seprev01 { get; set; }
        public List<object> Seprev02 { get; set; }
        public List<object> Sf { get; set; }
        public List<object> Sfa { get; set; }
        public List<object> SfaPrev01 { get; set; }
        public List<object> SfaPrev02 { get; set; }
        public List<object> SfaPrev03 { get; set; }
        public List<object> SfaPrev04 { get; set; }
        public List<object> SfaPrev05 { get; set; }
        public List<object> SfaS { get; set; }
        public List<object> SfaSprev01 { get; set; }
        public List<object> Sfprev01 { get; set; }
        public List<object> Sfprev02 { get; set; }
        public List<object> Sfprev03 { get; set; }
        public List<object> Sfprev04 { get; set; }
        public List<object> Sfprev05 { get; set; }
        public List<object> Sg { get; set; }
        public List<object> Sgprev01 { get; set; }
        public List<object> Sgprev02 { get; set; }
        public List<object> Sgprev03 { get; set; }
        public List<object> Sgprev04 { get; set; }
        public List<object> Sgprev05 { get; set; }
        /// <summary>
        /// Shdr is a single list with no Prev partner, kept apart from the Sic, Sis and Snh groups
        /// that follow.
        /// </summary>
        public List<object> Shdr { get; set; }
        public List<object> Sic { get; set; }
        public List<object> SicPrev01 { get; set; }
        public List<object> SicPrev02 { get; set; }
        public List<object> SicPrev03 { get; set; }
        public List<object> SicPrev04 { get; set; }
        public List<object> Sis { get; set; }
        public List<object> SisPrev01 { get; set; }
        public List<object> Snh { get; set; }
        public List<object> SnhPrev01 { get; set; }
        public List<object> Soc { get; set; }
        public List<object> SocPrev01 { get; set; }
        public List<object> Sprev01 { get; set; }
        /// <summary>
        /// Ss and Ssis are separate lists, and each starts null. Code that reads one must not
        /// assume the other has been assigned.
        /// </summary>
        public List<object> Ss { get; set; }
        public List<object> Ssis { get; set; }
        public List<object> SsisPrev01 { get; set; }
        /// <summary>
        /// Ssprev01 closes the class. No member enumerates the others and only CollegeAddress reads
        /// other properties, so adding or removing a property here or above changes no other
        /// member's behavior.
        /// </summary>
        public List<object> Ssprev01 { get; set; }
    }
}
