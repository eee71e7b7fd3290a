/*
 * Holds one registration record as plain properties with no logic: who registered and how to reach
 * them, a machine identifier and access key, active flag, created, activation and expiry dates,
 * and limits and permissions such as bridge count, iterations, AI and risk calculation.
 */
using System;

namespace BridgeManagement.DAL
{
    public class RegInfo
    {
        public int Id { get; set; }
        public string OrganizationName { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public string EmailId { get; set; }
        public string ContactNo { get; set; }
        public string MachineUID { get; set; } 
        public string AccessKey { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ActivationDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public int NoOfSubscripedBridges { get; set; }
        public int NoOfIterartionsAllowed { get; set; }
        public bool AllowAI { get; set; }
        public bool AllowRiskCalculation { get; set; }
      
    }
}
