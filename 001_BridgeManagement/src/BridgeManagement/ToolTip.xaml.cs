/*
 * Builds a small window that lists the descriptions behind one rating or category choice, picked
 * by a key string passed to the constructor. The constructor defines one text array per topic, a
 * switch maps the key to an array and a header label, and a loop turns each entry into a wrapped
 * text block in the panel, in array order. Most topics use five levels from good to failed
 * condition, while the road type list holds five categories and the severity list four entries.
 * Several keys share one array, so editing that array changes each of their windows.
 */
using BridgeManagement.Settings;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for ToolTip.xaml
    /// </summary>
    public partial class ToolTip : Window
    {
        /// <summary>
        /// Holds the array chosen by the switch in the constructor; only the loop that fills the
        /// panel reads it, and it stays null if the key matches no case.
        /// </summary>
        private String[] information;

        /// <summary>
        /// ddlName must equal one of the case labels exactly, because the switch compares strings
        /// case-sensitively; for example "DeckRating" matches but "deckrating" matches nothing.
        /// </summary>
        public ToolTip(String ddlName)
        {
            // Must run first: it creates lblHeader and stPlnInfo from the markup, and the switch
            // and loop below write to both.
            InitializeComponent();

            // Road categories rather than condition levels: five entries, each led by its own
            // number and abbreviation, shown for the TypeOfRoad key.
            String[] lblTypeOfRoad = {
                "1. EX/NH : Expressways, Federal/ National Highways, Interstate highways, and Controlled Access highways.",
                "2. MA/SH : Major Arterial roads, State Highways, Major district roads of high importance, Major roads connecting Expressways or highways with important infrastructure like ports, airports, important railway stations.",
                "3. SA/ODR : Sub- Arterial roads, Other district roads, Sub-regional roads, Council or main City roads, and Roads connecting main highways with Major roads.",
                "4. CS : Collector roads, municipal or council roads, important rural roads connecting or acting as collector streets, and all other roads not covered above.",
                "5. Rural : And Local Streets, Rural roads",
            };
            // Five condition levels from good to failed, with area, crack width and section loss
            // limits; the switch reuses this one array for DeckRating, SuperStructure,
            // SubStructure and Foundation, so text changes here appear in all four windows.
            String[] lblDeckRating = {"1. Good Condition : 0 to 5% of the area is affected by Honeycombing, Delamination, Spalling. ≤ 1 mm cracks and 1 to 1 % of exposed reinforcement. ≤ 5%of unevenness of the concrete. No section loss",
        "2. Satisfactory Condition : 5 to 20% of the area is affected by Honeycombing, Delamination, Spalling. Partial section loss 1 to 3mm cracks and up to 20 % of exposed reinforcement. Up to 20% of the unevenness of the concrete.",
        "3. Poor Condition : 20% to 30% of the area is affected by Honeycombing, Delamination, Spalling, unevenness and exposed reinforcement.3 mm to 5mm cracks. ≤ 5% Section loss.",
        "4. Critical Condition : 30 to 50% of the area affected by Honeycombing, Delamination, Spalling unevenness and exposed reinforcement. 5 to 8 mm cracks. ≤ 25% Section loss.",
        "5. Failed Condition : Bridge closed"};
            // Levels keyed on roadway width, with bounds that chain downward; a width of 6.5 falls
            // in level 2, since 7.3 ≥ 6.5 ≥ 6.1.
            String[] lblDeckGeometry = {
        "1. Good Condition : Roadway width >7.3",
        "2. Satisfactory Condition : 7.3≥ Roadway width ≥6.1",
        "3. Poor Condition : 6.1> Roadway width ≥4.9",
        "4. Critical Condition : Any width less than required for a rating code of 3 and structure is open.",
        "5. Failed Condition : Bridge Closed"};
            // Level 2 spans 4.57 to 5.10 meters, so a clearance of 5.00 meters reads as
            // Satisfactory; levels 3 and 4 use the same bound and differ only in the action they
            // call for.
            String[] lblVerticalClearance = {
        "1. Good Condition : Vertical clearance > 5.10 meters",
        "2. Satisfactory Condition : 5.10 ≥ Vertical clearence≥4.57 meters",
        "3. Poor Condition : Vertical clearance is less than the value in the rating code of 4 and requires corrective action.",
        "4. Critical Condition : Vertical clearance is less than the value in the rating code of 4 and requires replacement.",
        "5. Failed Condition : Bridge Closed."
            };
            // Levels by how often and how badly the deck and approaches are overtopped; level 1
            // also covers bridges not over a water body.
            String[] lblWaterway = {
        "1. Good Condition : Bridge not on water body or has Very little chances of overtopping the bridge deck and roadway approaches.",
        "2. Satisfactory Condition : Occasional overtopping of bridge deck and roadway approaches with insignificant traffic delays.",
        "3. Poor Condition : Frequent overtopping of bridge deck and roadway approaches with significant traffic delays.",
        "4. Critical Condition : Occasional or frequent overtopping of the bridge deck and roadway approaches with severe traffic delays of few days.",
        "5. Failed Condition : Bridge Closed."
            };
                        // Numeric bands for the ADT key; a value of 2500 falls in the 501 to 3000
                        // band, level 2, and level 5 has no band, only closure.
                        String[] lblADT = {
        "1. Good Condition : <500/<500",
        "2. Satisfactory Condition : 501 to 3000",
        "3. Poor Condition : 3001to 6000",
        "4. Critical Condition : 6001 to 8500",
        "5. Failed Condition : Bridge Closed."
            };
                        // Levels by how much connectivity depends on the bridge, from sole link at
                        // level 1 down to merely easing movement at level 3.
                        String[] lblSocialImportance = {
        "1. Good Condition : The bridge is one of the links to the island or remote area to the mainland and is the only link for connectivity.",
        "2. Satisfactory Condition : Alternate routes and links exist but this link is important.",
        "3. Poor Condition : Bridge eases movement from one end to other.",
        "4. Critical Condition : The bridge structure impacts the movements in terms of time and effort needed to overcome the obstacle.",
        "5. Failed Condition : Bridge Closed."
            };
                        // Levels by the bridge's effect on economic activity between the areas it
                        // joins, falling from inter-dependent areas to no impact.
                        String[] lblEconomicGrowth = {
        "1. Good Condition : The bridge connects two important economic areas which are inter-dependent on each other.",
        "2. Satisfactory Condition : There is a moderate economic effect of the bridge on the areas which it connects.",
        "3. Poor Condition : There is a negligible impact of the bridge on economic activity in the area.",
        "4. Critical Condition : The bridge does not have any impact on the economic growth.",
        "5. Failed Condition : Bridge Closed."
            };
            // Detour bands given as distance and added time; a 20 km detour falls in the 15 to 35
            // km band, level 2, so longer detours rate nearer level 1.
            String[] lblAlternateRoute = {
        "1. Good Condition : 35 to 50 Kms/ Additional 90 minutes",
        "2. Satisfactory Condition : 15 to 35 Kms/ Additional 65 minutes",
        "3. Poor Condition : 6 to 15 Kms/ additional 35 minutes",
        "4. Critical Condition : 1 to 6 Kms/ Additional 20 minutes",
        "5. Failed Condition : Bridge Closed."
            };
                        // Environmental impact levels; level 4 describes a temporary closure for
                        // corrective measures, separate from the closure at level 5.
                        String[] lblEnviornoImpact = {
        "1. Good Condition : Minor impact of the bridge on wildlife and marine/ water life exists.",
        "2. Satisfactory Condition : Moderate to the major impact of the bridge on wildlife and marine/ water life exists.",
        "3. Poor Condition : A major impact of the bridge has occurred and progressing due to non-corrective measures.",
        "4. Critical Condition : A bridge is closed temporarily to implement corrective measures.",
        "5. Failed Condition : Bridge Closed."
            };
                        // From here through lblAlkaliAggregate, each array describes one damage
                        // cause: level 1 is no visual distress and level 5 is Section Failed
                        // rather than Bridge Closed.
                        String[] lblImpact = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Local damage of a concrete cover or spalling of concrete edges.",
        "3. Poor Condition : Serious defects (crushing of concrete, severe cracking, excessive deformations or rupture of some reinforcement bars).",
        "4. Critical Condition : Destruction of structures and dangerous defects leading to global failure of structural members and core damage is seen.",
        "5. Failed condition : Section Failed."
            };
                        // Levels track how far the concrete surface is worn away, from exposed
                        // aggregate to detachment that reaches the core.
                        String[] lblAbrasion = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : The fine and coarse aggregate is exposed.",
        "3. Poor Condition : Detachment of concrete is evident.",
        "4. Critical Condition : Extensive Detachment of concrete observed and core damage is seen.",
        "5. Failed condition : Section Failed."
            };
                        // Combines water-flow removal, salt scaling and cavitation in one scale;
                        // level 4 also covers unstable waterway banks.
                        String[] lblErosion = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : The softened surface is vulnerable to removal by water flow with or without suspended particles.",
        "3. Poor Condition : Salt scaling extends several millimetres in depth. Distinctive white salt deposits are visible. Extensively removed particles of concrete, and extensive cavitation damage.",
        "4. Critical Condition : Soil has been washed away due to fast flow and resulting in the banks of the waterway becoming unstable and useless. Cavitation damages core concrete.",
        "5. Failed condition : Section Failed."
            };
                        // Levels follow cracking as it spreads from the underside of the deck slab
                        // to every component, with the core visible.
                        String[] lblOverload = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Flexural Cracking on the lower surface of the concrete deck slab and sagging of concrete is evident, evident of cracks at supports.",
        "3. Poor Condition : Cracks observed, spalling of concrete, exposed reinforcement and permanent deformation was observed.",
        "4. Critical Condition : Cracks were observed in all components of the bridge, Extensive Spalling of concrete and exposed reinforcement were observed and the core is seen.",
        "5. Failed condition : Section Failed."
            };
                       // Levels follow micro-cracks growing into diagonal cracking across the
                       // whole section.
                       String[] lblFatigue = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : The propagation of micro-cracks was observed.",
        "3. Poor Condition : Excessive development of diagonal cracking progressed to Spalling of the concrete, deformation, and extensive vibrations are noticed during any movement of vehicles.",
        "4. Critical Condition : Diagonal crack has propagated across the entire section, crushing the concrete in the compressive zone above the shear crack, Core Damage is seen and the concrete section is visible to approach failure.",
        "5. Failed condition : Section Failed."
            };
                       // Uses the concrete's colour change as a marker alongside cracking: pink at
                       // level 2 and buff at level 3.
                       String[] lblTemperature = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Minor Cracking of both the cementitious paste and aggregates due to expansion. Colour of the concrete changes to pink in an extensive area.",
        "3. Poor Condition : Cracks become very pronounced and increased extensively, and spalling of concrete is observed, Colour of the concrete changes to buff.",
        "4. Critical Condition : Cracks and spalling of concrete were observed extensively on all bridge components.",
        "5. Failed condition : Section Failed."
            };
             // Levels run from short surface cracks below 1 mm to extensive corrosion of
             // reinforcement.
             String[] lblShrinkage = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Cracks that run to the mid-depth of the concrete, are distributed across the surface unevenly and are usually short in length (Below 1 mm).",
        "3. Poor Condition : Shrinkage cracks are leading to chloride attached in Reinforcement.",
        "4. Critical Condition : Extensive corrosion of reinforcement observed.",
        "5. Failed condition : Section Failed."
            };
                        // Levels escalate from micro-cracking at the foundation to severe damage
                        // with settlement or tilting in every component.
                        String[] lblSettlement = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Significant micro-cracking on the foundation near the settlement area even with the uniform settlement, Evidence of Change in the vertical alignment of the bridge substructure.",
        "3. Poor Condition : Cracks were observed in the superstructure, deflection in the overall frame, and settlement/tilting.",
        "4. Critical Condition : Cracks were observed in all components of the bridge, Concrete section was severely damaged along with settlement/tilting.",
        "5. Failed condition : Section Failed."
            };
                        // Holds exactly the same five strings as lblCarbonation; the two are
                        // separate arrays, so an edit to one does not change the other.
                        String[] lblChloride = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : The presence of Micro-cracks at some locations parallel to the reinforcement and these cracks changes (1-2 mm).",
        "3. Poor Condition : Extensive Delamination and start of Spalling due to Primary Reinforcement / Extensive Delamination of Concrete in Secondary Reinforcement.",
        "4. Critical Condition : Extensive Spalling in Primary Reinforcement / Secondary Reinforcement, Loss of Section in Rebar / Discontinuity Partial Loss of Section in Rebar, sectional integrity close to failure with core damage seen.",
        "5. Failed condition : Section Failed."
            };
                       // Sulphate attack levels; level 2 notes that cracking is more pronounced
                       // near the ground when groundwater is the source.
                       String[] lblSulphates = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Formation of Cracks in the extensive area, increase in the volume of affected concrete. More pronounced near the ground in case of attack from groundwater.",
        "3. Poor Condition : Excessive Delamination, swelling, cracking and detachment of Concrete in an extensive area.",
        "4. Critical Condition : Delamination of swelled section and core starts to show symptoms of sulphate attack also core gets damaged and starts to deteriorate.",
        "5. Failed condition : Section Failed."
            };
                        // Same text as lblChloride; only the Carbonation key selects it.
                        String[] lblCarbonation = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : The presence of Micro-cracks at some locations parallel to the reinforcement and these cracks changes (1-2 mm).",
        "3. Poor Condition : Extensive Delamination and start of Spalling due to Primary Reinforcement / Extensive Delamination of Concrete in Secondary Reinforcement.",
        "4. Critical Condition : Extensive Spalling in Primary Reinforcement / Secondary Reinforcement, Loss of Section in Rebar / Discontinuity Partial Loss of Section in Rebar, sectional integrity close to failure with core damage seen.",
        "5. Failed condition : Section Failed."
            };
                        // Levels run from map-cracking to pop-outs above reactive aggregate, then
                        // to core damage that humidity and freeze-thaw cycles accelerate.
                        String[] lblAlkaliAggregate = {
        "1. Good Condition : No visual distress or deterioration observed.",
        "2. Satisfactory Condition : Map-cracking in lightly reinforced large members and end of cross-beams .",
        "3. Poor Condition : Small portions of the concrete above the reactive silicon aggregate lift (pop-out phenomenon).",
        "4. Critical Condition : Increasing deterioration and a further percentage of humidity will accelerate the reaction process, with the added risk of deterioration due to freeze-thaw cycles and core damage is seen.",
        "5. Failed condition : Section Failed."
            };
                        // Unlike the other arrays, this holds four entries: a not-applicable
                        // entry, then three severities from low to severe.
                        String[] lblSymptomLevel = {
        "NA-Not Applicable",
        "1-Low: Below 5% -20% of the area is affected by Honeycombing, Delamination, Spalling. 1 to 3mm crack width. Partial Section loss.",
        "2-Moderate: 20% - 30% of the area is affected by Honeycombing, Delamination, Spalling. 3mm to 5mm crack width. ≤5% Section loss.",
        "3-Severe: 30% - 50% of the area is affected by Honeycombing, Delamination, Spalling. Above 5mm crack width. Above 30% section loss."
            };
            // Maps the key to one array and a header label; the header text may differ from the
            // key, for example EnviornoImpact shows as "Enviorno Impact".
            switch (ddlName)
            {
                case "TypeOfRoad":
                    information = lblTypeOfRoad;
                    lblHeader.Content = "Type Of Road";
                    break;
                // These four keys share lblDeckRating and differ only in header text.
                case "DeckRating":
                    information = lblDeckRating;
                    lblHeader.Content = "Deck Rating";
                    break;
                case "SuperStructure":
                    information = lblDeckRating;
                    lblHeader.Content = "Super Structure";
                    break;
                case "SubStructure":
                    information = lblDeckRating;
                    lblHeader.Content = "Sub Structure";
                    break;
                case "Foundation":
                    information = lblDeckRating;
                    lblHeader.Content = "Foundation";
                    break;
                case "DeckGeometry":
                    information = lblDeckGeometry;
                    lblHeader.Content = "Deck Geometry";
                    break;
                case "VerticalClearance":
                    information = lblVerticalClearance;
                    lblHeader.Content = "Vertical Clearance";
                    break;
                case "Waterway":
                    information = lblWaterway;
                    lblHeader.Content = "Waterway";
                    break;
                case "ADT":
                    information = lblADT;
                    lblHeader.Content = "ADT";
                    break;
                case "SocialImportance":
                    information = lblSocialImportance;
                    lblHeader.Content = "Social Importance";
                    break;
                case "EconomicGrowth":
                    information = lblEconomicGrowth;
                    lblHeader.Content = "Economic Growth";
                    break;
                case "AlternateRoute":
                    information = lblAlternateRoute;
                    lblHeader.Content = "Alternate Route";
                    break;
                case "EnviornoImpact":
                    information = lblEnviornoImpact;
                    lblHeader.Content = "Enviorno Impact";
                    break;
                case "Impact":
                    information = lblImpact;
                    lblHeader.Content = "Impact";
                    break;
                // Sets the header before the array, unlike the other cases; the order has no
                // effect because nothing is read until the loop.
                case "Abrasion":
                    lblHeader.Content = "Abrasion";
                    information = lblAbrasion;
                    break;
                case "Erosion":
                    information = lblErosion;
                    lblHeader.Content = "Erosion";
                    break;
                case "Overload":
                    information = lblOverload;
                    lblHeader.Content = "Overload";
                    break;
                case "Fatigue":
                    information = lblFatigue;
                    lblHeader.Content = "Fatigue";
                    break;
                case "Temperature":
                    information = lblTemperature;
                    lblHeader.Content = "Temperature";
                    break;
                case "Shrinkage":
                    information = lblShrinkage;
                    lblHeader.Content = "Shrinkage";
                    break;
                case "Settlement":
                    information = lblSettlement;
                    lblHeader.Content = "Settlement";
                    break;
                case "Chloride":
                    information = lblChloride;
                    lblHeader.Content = "Chloride";
                    break;
                case "Sulphates":
                    information = lblSulphates;
                    lblHeader.Content = "Sulphates";
                    break;
                case "Carbonation":
                    information = lblCarbonation;
                    lblHeader.Content = "Carbonation";
                    break;
                case "AlkaliAggregate":
                    information = lblAlkaliAggregate;
                    lblHeader.Content = "Alkali Aggregate";
                    break;
                // The key is SymptomSeverity even though the array is named lblSymptomLevel, and
                // the header shows only "Severity"; callers must pass the key, not the array name.
                case "SymptomSeverity":
                    information = lblSymptomLevel;
                    lblHeader.Content = "Severity";
                    break;

            }
            // Adds one text block per entry in array order; numbering such as "1." or "NA-" comes
            // from the strings themselves, not from the loop. When no case matched, information is
            // null and this foreach throws, so only the listed keys may be passed.
            foreach (string a in information)
            {
                TextBlock tb = new TextBlock();
                tb.Text = a;
                // Lets long descriptions break across lines when the available width is limited.
                tb.TextWrapping = TextWrapping.Wrap;
                tb.FontSize = 13;
                // Left 15, top 10, right 15, bottom 15; margins of neighbouring elements add
                // rather than overlap, so consecutive entries sit 25 units apart (15 below one
                // plus 10 above the next).
                tb.Margin = new Thickness(15, 10, 15, 15);
                stPlnInfo.Children.Add(tb);
            }


        }

    }
}
