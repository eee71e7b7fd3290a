/*
 * Supplies the fixed reference data the rest of the program draws on: option lists of Lookup,
 * HazardRating and Question objects, a map from element codes to units of measure, and a year list
 * built from bridge inspection records. Every method is static and builds a new list on each call,
 * so a caller can change, filter or sort its copy without affecting what later callers receive.
 * Most lists open with a prompt entry whose key (Id 0, an empty TextId, or Rating -1) marks that
 * nothing was picked, followed by the real options. No state is kept between calls.
 */
using API;
using System;
using System.Linq;
using System.Collections.Generic;

namespace BridgeManagement.Core
{
    public class CommonFunctions
    {
        //Common
        public static List<Lookup> GetRoadTypes()
        {
            // Ids 1 to 5 equal the digit that begins each name, so a stored Id can be turned back
            // into its label by matching on Id; Id 0 belongs only to the prompt.
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0,Name = "--Select Road Type--" });
            original_list.Add(new Lookup() { Id=1,Name = "1-EX/NH"});
            original_list.Add(new Lookup() { Id = 2, Name = "2-MA/SH" });
            original_list.Add(new Lookup() { Id = 3, Name = "3-SA/ODR" });
            original_list.Add(new Lookup() { Id = 4, Name = "4-CS" });
            original_list.Add(new Lookup() { Id = 5, Name = "5-Rural" });
            return original_list;
        }

        /// <summary>
        /// Condition ratings run from 1 for good to 5 for failed, and each Id again equals the
        /// leading digit of its name; 0 is kept for the prompt so it never collides with a real
        /// rating.
        /// </summary>
        public static List<Lookup> GetCommonRatings()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "--Select Rating--" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Good Condition" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Satisfactory Condition" });
            original_list.Add(new Lookup() { Id = 3, Name = "3-Poor Condition" });
            original_list.Add(new Lookup() { Id = 4, Name = "4-Critical Condition" });
            original_list.Add(new Lookup() { Id = 5, Name = "5-Failed Condition" });
            return original_list;
        }

        /// <summary>
        /// Offers only two real choices: Id 1 groups deck, superstructure and substructure
        /// together, while Id 2 is the foundation on its own.
        /// </summary>
        public static List<Lookup> GetCrackingComponents()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Component --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Deck/Superstructure/Substructure" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Foundation" });
            return original_list;
        }

        /// <summary>
        /// Splits a span into two zones: Id 1 for the central third and Id 2 for the supports
        /// together with the third of the length next to them.
        /// </summary>
        public static List<Lookup> GetCrackingLocations()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Location --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Central 1/3rd the portion" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-At the support & Near the support(1/3rd length from the support)" });
            return original_list;
        }

        /// <summary>
        /// Separates spalling found at one spot (Id 1) from spalling found at several spots (Id 2).
        /// </summary>
        public static List<Lookup> GetSpallingLocation()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Location --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Single Location" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Multiple Locations" });
            return original_list;
        }

        /// <summary>
        /// Three kinds of distress near an expansion joint, numbered 1 to 3 after the prompt; Id 3
        /// covers separation, movement and misalignment as one choice.
        /// </summary>
        public static List<Lookup> GetDistressNearExpJointDetails()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Details --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Cracks" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Deformation" });
            original_list.Add(new Lookup() { Id = 3, Name = "3-Joint Separation/Movement /Misalignment" });
            return original_list;
        }

        //Concrete Distintegration
        public static List<Lookup> GetConcreteDistintegratComponents()
        {
            // For concrete disintegration the deck stands alone as Id 1 and Id 2 groups every
            // other component, which is a different split from GetCrackingComponents, where the
            // deck is grouped with superstructure and substructure.
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Component --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Deck" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Superstructure/Substructure/Foundatiuon" });    
            return original_list;
        }

        /// <summary>
        /// Id 1 covers damage to the pad itself and Id 2 covers a pad that has shifted or lost
        /// contact, so one choice separates material damage from position problems.
        /// </summary>
        public static List<Lookup> GetDistressBearingPadSymptomLocations()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Detail --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Cracks, Breakage, Distortion, Deterioration & deformation of the bearing pad area" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Misalignment, Excessive movement, Loss of contact of the bearing pad" });
            return original_list;
        }

        /// <summary>
        /// Two directions of misalignment or movement: Id 1 vertical, Id 2 horizontal.
        /// </summary>
        public static List<Lookup> GetMisalignementDetails()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Detail --" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Vertical Misalignment/Movement" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Horizontal Misalignment/Movement" });
            return original_list;
        }

        /// <summary>
        /// The prompt keeps Id 0 while "NA" is given -1, so a stored 0 means no choice was made and
        /// -1 means the symptom does not apply; NA is listed before the graded levels 1 to 3, so
        /// the list is not in Id order.
        /// </summary>
        public static List<Lookup> GetSymptomSeverities()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Severity --" });
            original_list.Add(new Lookup() { Id = -1, Name = "NA" });
            original_list.Add(new Lookup() { Id = 1, Name = "1-Low" });
            original_list.Add(new Lookup() { Id = 2, Name = "2-Moderate" });
            original_list.Add(new Lookup() { Id = 3, Name = "3-Severe" });
            return original_list;
        }

        /// <summary>
        /// Element lists are keyed by the four-letter TextId rather than by Id, which stays unset;
        /// the prompt entry carries an empty TextId, and the real codes are the ones
        /// GetUnitOfMeasurment matches.
        /// </summary>
        public static List<Lookup> GetDeckConcreteElements()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { TextId = "", Name = "--Select Element--" });
            original_list.Add(new Lookup() { TextId = "CDSL", Name = "Concrete-Deck Slab" });
            // CPRG and CPOG also appear in GetSupConcreteElements under girder names, and in this
            // list their order is swapped; because the codes are shared, GetUnitOfMeasurment gives
            // M² for them whichever list they came from.
            original_list.Add(new Lookup() { TextId = "CPRG", Name = "Concrete Pre tensioned slab" });
            original_list.Add(new Lookup() { TextId = "CPOG", Name = "Concrete post tensioned planks" });
            return original_list;
        }


        /// <summary>
        /// Each Name in this list begins with a space; every code here, JNOS included, maps to "m
        /// of Joint Seal" in GetUnitOfMeasurment.
        /// </summary>
        public static List<Lookup> GetDeckJointElements()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { TextId = "", Name = "--Select Element--" });
            original_list.Add(new Lookup() { TextId = "JPOS", Name = " Pourable / Cork Joint Seal" });
            original_list.Add(new Lookup() { TextId = "JCOS", Name = " Compression Joint Seal" });
            original_list.Add(new Lookup() { TextId = "JASS", Name = " Assembly Joint / Seal" });
            original_list.Add(new Lookup() { TextId = "JNOS", Name = " Joint -No Seal" });
            return original_list;
        }

        /// <summary>
        /// Girder, beam and diaphragm elements; all four codes map to M² in GetUnitOfMeasurment.
        /// </summary>
        public static List<Lookup> GetSupConcreteElements()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { TextId = "", Name = "--Select Element--" });
            original_list.Add(new Lookup() { TextId = "CPOG", Name = "Concrete-Post-tensioned Girder" });
            original_list.Add(new Lookup() { TextId = "CPRG", Name = "Concrete-Pre-tensioned Girder" });
            original_list.Add(new Lookup() { TextId = "CRBM", Name = "Concrete Reinforced beam / girder" });
            original_list.Add(new Lookup() { TextId = "CCGD", Name = "Concrete cross girder / diaphragm" });
            return original_list;
        }

        /// <summary>
        /// Bearings are counted per item, and all four codes here map to "ea" in
        /// GetUnitOfMeasurment.
        /// </summary>
        public static List<Lookup> GetSupBearingElements()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { TextId = "", Name = "--Select Element--" });
            original_list.Add(new Lookup() { TextId = "BELA", Name = "Elastomeric Bearing Pad" });
            original_list.Add(new Lookup() { TextId = "BEXP", Name = "Metal Expansion(Roller, Sliding, etc) Bearing" });
            original_list.Add(new Lookup() { TextId = "BFIX", Name = "Metal Fixed Bearing" });
            original_list.Add(new Lookup() { TextId = "BENC", Name = "Enclosed / Concealed Bearing" });
            return original_list;
        }

        /// <summary>
        /// Maps an element code to the unit its quantity is measured in by exact, case-sensitive
        /// string matching; a code not listed, including null, falls through the switch without a
        /// match. For example "BELA" yields "ea", "JCOS" yields "m of Joint Seal", and "cdsl" in
        /// lower case yields an empty string.
        /// </summary>
        public static string GetUnitOfMeasurment(string eleCode)
        {
            // Starting from an empty string means an unknown code returns an empty unit rather
            // than null, so callers can show the result without a null check.
            string unit = "";
            switch (eleCode)
            {
                // Area-measured elements; besides the codes from the element lists above, the set
                // holds codes such as MWES, CPIR and CCUP that no list in this class produces.
                case "CDSL":
                case "CPOG":
                case "CPRG":
                case "MWES":
                case "MAPP":
                case "CRBM":
                case "CCGD":
                case "CPIR":
                case "CPHS":
                case "CABW":
                case "CPIL":
                case "CCUP":
                    //CDSL	Concrete-Deck Slab	M2
                    //CPOG	Concrete-Post-tensioned Girder	M2
                    //CPRG	Concrete-Pre-tensioned Girder	M2
                    //MWES	Metal Wearing Surface m2
                    //MAPP	Metal - Pedestrian mesh m2
                    //CRBM	Concrete-Reinforced beam and slab	M2
                    //CCGD	Concrete Cross girder/Diaphragm	M2
                    //CPIR	Concrete - Reinforced pier	M2
                    //CPHS	Concrete - Reinforced Pile Cap	M2
                    //CABW	Concrete Abutment Back Wall	m2
                    //CPIL	Concrete - Reinforced Pier wall	m2
                    //CCUP	Concrete - Reinforced Culvert Pier	m2
                    unit = "M²";
                    break;
                // All four joint codes from GetDeckJointElements share the length-based unit.
                case "JPOS":
                case "JCOS":
                case "JASS":
                case "JNOS":
                    //JPOS  Pourable / Cork Joint Seal  m of Joint Seal
                    //JCOS  Compression Joint Seal  m of Joint Seal
                    //JASS  Assembly Joint / Seal  m of Joint Seal
                    unit = "m of Joint Seal";
                    break;
                // Counted items: the four bearing codes plus RCON and MWWY, which none of the
                // lists here produce.
                case "BELA":
                case "BEXP":
                case "BFIX":
                case "BENC":
                case "RCON":
                case "MWWY":
                //BELA Elastomeric Bearing Pad  ea
                //BEXP  Metal Expansion(Roller, Sliding, etc) Bearing   ea
                //BFIX  Metal Fixed Bearing ea
                //BENC  Enclosed / Concealed Bearing    ea
                //RCON  Railing Concrete  ea
                //MWWY  Metal Walkway ea
                unit = "ea";
                    break;
            }
            return unit;
        }

        //Hazards
        public static List<HazardRating> GetFloodingRatings()
        {
            // Each hazard list pairs ratings 1 to 5 with fixed factors. Weightage, Wc,
            // DamageExtend and PartialRepairPercent rise with the rating and are identical across
            // all four hazard lists; Wh is the only factor that differs between hazards, with
            // flooding and cyclones sharing one set. The -1 prompt sets none of the factors, so
            // they are left unset.
            var original_list = new List<HazardRating>();
            // The prompt uses Rating -1 rather than 0, unlike the Lookup lists, so a rating of 0
            // never stands for the prompt here.
            original_list.Add(new HazardRating() { Hazard = "Flooding", Rating = -1, Description = "--SELECT RATING--" });
            original_list.Add(new HazardRating() { Hazard = "Flooding", Rating = 1, Description = "1-LOW (No flood possible)", Weightage= 0.10M,Wc =0.35M,Wh = 0.10M,DamageExtend = "<10%",PartialRepairPercent=5});
            original_list.Add(new HazardRating() { Hazard = "Flooding", Rating = 2, Description = "2-MODERATE (Minor flood possible)", Weightage = 0.25M, Wc = 0.5M, Wh = 0.5M, DamageExtend = "10-25%", PartialRepairPercent = 18});
            original_list.Add(new HazardRating() { Hazard = "Flooding", Rating = 3, Description = "3-HIGH (Flood impact seen for less than 10 days /year, surge less than 2 meter)", Weightage = 0.5M, Wc = 0.75M, Wh = 1, DamageExtend = "26-40%", PartialRepairPercent = 33});
            original_list.Add(new HazardRating() { Hazard = "Flooding", Rating = 4, Description = "4-VERY HIGH (Flood impact seen for 10 to 20 days /year, surge 2 to 5 meters)", Weightage = 0.75M, Wc = 0.85M, Wh = 1.05M, DamageExtend = "41-60%", PartialRepairPercent = 40});
            original_list.Add(new HazardRating() { Hazard = "Flooding", Rating = 5, Description = "5-SEVERE (Flood impact seen for 20+ days /year, surge above 5 meters)", Weightage = 1, Wc = 1, Wh = 1.1M, DamageExtend = ">60%", PartialRepairPercent = 50});

            return original_list;
        }

        public static List<HazardRating> GetCycloneRatings()
        {
            var original_list = new List<HazardRating>();
            // The Hazard text here is the plural "Cyclones", so any caller matching on the Hazard
            // string has to use it exactly as written; the Wh values repeat those of flooding.
            original_list.Add(new HazardRating() { Hazard = "Cyclones", Rating = -1, Description = "--SELECT RATING--" });
            original_list.Add(new HazardRating() { Hazard = "Cyclones", Rating = 1, Description = "1-Low Damage Risk Zone (Vb=33m/s)", Weightage = 0.10M, Wc = 0.35M, Wh = 0.10M, DamageExtend = "<10%", PartialRepairPercent = 5 });
            original_list.Add(new HazardRating() { Hazard = "Cyclones", Rating =  2, Description = "2-Moderate Damage Risk Zone (Vb=39 m/s to 44m/s)", Weightage = 0.25M, Wc = 0.5M, Wh = 0.5M, DamageExtend = "10-25%", PartialRepairPercent = 18});
            original_list.Add(new HazardRating() { Hazard = "Cyclones", Rating = 3, Description = "3-High Damage Risk Zone (Vb= 47m/s)", Weightage = 0.5M, Wc = 0.75M, Wh = 1, DamageExtend = "26-40%", PartialRepairPercent = 33});
            original_list.Add(new HazardRating() { Hazard = "Cyclones", Rating = 4, Description = "4-Very High Damage Risk Zone (Vb=50m/s)", Weightage = 0.75M, Wc = 0.85M, Wh = 1.05M, DamageExtend = "41-60%", PartialRepairPercent = 40});
            original_list.Add(new HazardRating() { Hazard = "Cyclones", Rating = 5, Description = "5-Severe Damage Risk Zone (Vb=55m/s)", Weightage = 1, Wc = 1, Wh = 1.1M, DamageExtend = ">60%", PartialRepairPercent=50});

            return original_list;
        }

        public static List<HazardRating> GetLandslideRatings()
        {
            var original_list = new List<HazardRating>();
            // Wh starts at 0.25 for rating 1 and climbs to 1.15 for rating 5, whereas flooding
            // starts at 0.10 and stops at 1.1.
            original_list.Add(new HazardRating() { Hazard = "Landslide", Rating = -1, Description = "--SELECT RATING--" });
            original_list.Add(new HazardRating() { Hazard = "Landslide", Rating = 1, Description = "1-LOW ( 250-500mm)", Weightage = 0.10M, Wc = 0.35M, Wh = 0.25M, DamageExtend = "<10%", PartialRepairPercent = 5 });
            original_list.Add(new HazardRating() { Hazard = "Landslide", Rating = 2, Description = "2-MODERATE (501-1000mm)", Weightage = 0.25M, Wc = 0.5M, Wh = 0.5M, DamageExtend = "10-25%", PartialRepairPercent = 18 });
            original_list.Add(new HazardRating() { Hazard = "Landslide", Rating = 3, Description = "3-HIGH (1001-2000mm)", Weightage = 0.5M, Wc = 0.75M, Wh = 0.75M, DamageExtend = "26-40%", PartialRepairPercent = 33 });
            original_list.Add(new HazardRating() { Hazard = "Landslide", Rating = 4, Description = "4-VERY HIGH (2001-3000mm)", Weightage = 0.75M, Wc = 0.85M, Wh = 1, DamageExtend = "41-60%", PartialRepairPercent = 40 });
            original_list.Add(new HazardRating() { Hazard = "Landslide", Rating = 5, Description = "5-SEVERE (above 3000mm)", Weightage = 1, Wc = 1, Wh = 1.15M, DamageExtend = ">60%", PartialRepairPercent = 50 });

            return original_list;
        }

        public static List<HazardRating> GetEarthquakeRatings()
        {
            var original_list = new List<HazardRating>();
            // Wh never drops below 1 in this list, running 1, 1.05, 1.1, 1.15 and 1.25, so even
            // the lowest earthquake rating carries a Wh of 1.
            original_list.Add(new HazardRating() { Hazard = "Earthquake", Rating = -1, Description = "--SELECT RATING--" });
            original_list.Add(new HazardRating() { Hazard = "Earthquake", Rating = 1, Description = "1-LOW (below 4.00)", Weightage = 0.10M, Wc = 0.35M, Wh = 1, DamageExtend = "<10%", PartialRepairPercent = 5 });
            original_list.Add(new HazardRating() { Hazard = "Earthquake", Rating = 2, Description = "2-MODERATE (bet. 4 to 5.90)", Weightage = 0.25M, Wc = 0.5M, Wh = 1.05M, DamageExtend = "10-25%", PartialRepairPercent = 18 });
            original_list.Add(new HazardRating() { Hazard = "Earthquake", Rating = 3, Description = "3-HIGH (bet. 6 to 6.90)", Weightage = 0.5M, Wc = 0.75M, Wh = 1.1M, DamageExtend = "26-40%", PartialRepairPercent = 33 });
            original_list.Add(new HazardRating() { Hazard = "Earthquake", Rating = 4, Description = "4-VERY HIGH (bet. 7 to 7.9)", Weightage = 0.75M, Wc = 0.85M, Wh = 1.15M, DamageExtend = "41-60%", PartialRepairPercent = 40 });
            original_list.Add(new HazardRating() { Hazard = "Earthquake", Rating = 5, Description = "5-SEVERE (above 8.00)", Weightage = 1, Wc = 1, Wh = 1.25M, DamageExtend = ">60%", PartialRepairPercent = 50 });

            return original_list;
        }

        /// <summary>
        /// Lists each distinct year in which any of the given bridges was inspected, after the
        /// prompt entry, using the year as both Id and Name; a null list yields the prompt alone.
        /// Every bridge must carry a non-null BridgeInspection collection for SelectMany to
        /// enumerate. Example: inspections dated in 2019, 2021 and 2019 give entries 2019 and 2021
        /// after the prompt.
        /// </summary>
        public static List<Lookup> GetYears(List<Bridge> outputsListJson)  
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Year --" });

            if (outputsListJson != null)
            {
                // Distinct keeps one entry per year however many inspections fall in it; no
                // sorting is applied, and a year used as Id never clashes with the prompt's Id 0.
                List<int> years = outputsListJson.SelectMany(x => x.BridgeInspection).Select(y => y.InspectionDate.Year).Distinct().ToList();

                foreach (var year in years)
                    original_list.Add(new Lookup() { Id = year, Name = Convert.ToString(year) });
            }
            return original_list;
        }

        #region Region: Chatbot
        /// <summary>
        /// Thirteen yes/no questions with IDs 1 to 13, all marked active; unlike the Lookup lists
        /// there is no prompt entry, so the first item is a real question.
        /// </summary>
        public static List<Question> GetQuestions()
        {
            var original_list = new List<Question>();
            original_list.Add(new Question() {ID = 1, QuestionText = "Is the bridge located within 100 Km of the Coastal Lines?", IsActive = true });
            original_list.Add(new Question() {ID = 2, QuestionText = "Is the bridge located in the Himalayan sub-region?", IsActive = true });
            original_list.Add(new Question() {ID = 3, QuestionText = "Does the bridge experience Extreme Weather Conditions[Above 40°C and Below 5°C]?", IsActive = true });
            original_list.Add(new Question() {ID = 4, QuestionText = "Is the bridge located on a Non-Saline contaminated water body?", IsActive = true });
            original_list.Add(new Question() {ID = 5, QuestionText = "Is the bridge located on the saline water body?", IsActive = true });
            original_list.Add(new Question() {ID = 6, QuestionText = "Is the bridge experience tidal variations?", IsActive = true });
            original_list.Add(new Question() {ID = 7, QuestionText = "Is the bridge located in earthquake zone 5?", IsActive = true });
            original_list.Add(new Question() {ID = 8, QuestionText = "Is the bridge located in earthquake zone 3 or 4?", IsActive = true });
            original_list.Add(new Question() {ID = 9, QuestionText = "Has the bridge been repaired in the last 10 years?", IsActive = true });
            original_list.Add(new Question() {ID = 10, QuestionText = "Has the Bridge undergone Structural repairs? (Jacketing, Post-tensioning, Surface strengthening, Core concrete grouting etc)", IsActive = true });
            original_list.Add(new Question() {ID = 11, QuestionText = "Has the Bridge undergone Surface cover repairs? (Surface cover replacement, Corrosion inhibition coating, carbonation preventive coating, Polymer modified concrete cover replacement, Crack bridging, Shortcreting, etc)", IsActive = true });
            original_list.Add(new Question() {ID = 12, QuestionText = "Has the bridge undergone Corrosion preventive treatment? (Corrosion Preventive measures, Corrosion inhibition coatings, corroded rebar replacement, rebar splicing etc)", IsActive = true });
            original_list.Add(new Question() { ID = 13, QuestionText = "Is the bridge experiencing 20% more traffic than the Designed ADT?", IsActive = true });

            return original_list;
        }
        #endregion

        /// <summary>
        /// Here Id is a number tied to each capacity class, not a position: it rises with every
        /// entry, from 15000 for "Upto 24R" to 360000 for "HT9 or more", so entries can be ordered
        /// or compared by Id. The prompt keeps Id 0, below every real value.
        /// </summary>
        public static List<Lookup> GetLoadCapacity()
        {
            var original_list = new List<Lookup>();
            original_list.Add(new Lookup() { Id = 0, Name = "-- Select Load Capacity --" });
            original_list.Add(new Lookup() { Name = "Upto 24R", Id = 15000 });
            original_list.Add(new Lookup() { Name = "24R", Id = 25000 });
            original_list.Add(new Lookup() { Name = "30R", Id = 30000 });
            original_list.Add(new Lookup() { Name = "40R", Id = 40000 });
            original_list.Add(new Lookup() { Name = "50R", Id = 50000 });
            original_list.Add(new Lookup() { Name = "60R", Id = 60000 });
            original_list.Add(new Lookup() { Name = "70R", Id = 70000 });
            original_list.Add(new Lookup() { Name = "HT2", Id = 108000 });
            original_list.Add(new Lookup() { Name = "HT3", Id = 144000 });
            original_list.Add(new Lookup() { Name = "HT4", Id = 180000 });
            original_list.Add(new Lookup() { Name = "HT5", Id = 216000 });
            original_list.Add(new Lookup() { Name = "HT6", Id = 252000 });
            original_list.Add(new Lookup() { Name = "HT9 or more", Id = 360000 });
            return original_list;
        }
    }
}
