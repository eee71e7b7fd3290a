using API;

namespace API
{
    /// <summary>
    /// Socio Economic
    /// </summary>
    public class LCCA_SocioEconomic
    {
        /// <summary>
        /// Rating
        /// </summary>
        public int Rating { get; set; }

        /// <summary>
        /// Social Impact Frequency of use of bridge
        /// </summary>
        public decimal SocialImp { get; set; }

        /// <summary>
        /// Economic Growth - Additional growth due to availability of bridge 
        /// </summary>
        public decimal EconomicGrowth { get; set; }

        /// <summary>
        /// Alternate Route Availibility - Easy to divert
        /// </summary>
        public decimal AlternateRoute { get; set; }

        /// <summary>
        /// -D4 :Environmental impact, including life style
        /// </summary>
        public decimal EnvImpact { get; set; }

        /// <summary>
        /// Social & Economic Bridge Ranking
        /// </summary>
        public decimal SEBR { get; set; }
    }
}
