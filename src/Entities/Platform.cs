/*
 * A platform row as mapped from the Platform table, with flags for local, trust center and
 * approval, plus the relations in which its code appears on either side.
 */
using System.Collections.Generic;

namespace VALRELIO.Services.TrustManagement.Entities
{
    /// <summary>
    /// 平台
    /// </summary>
    public class Platform
    {
        public long PlatformID { get; set; }

        public string PlatformCode { get; set; }

        public string PlatformName { get; set; }

        public string PlatformInternet { get; set; }

        public string PlatformIntranet { get; set; }

        public string TrustCenterWebSite { get; set; }

        public bool IsLocal { get; set; }

        public bool IsTrustCenter { get; set; }

        /// <summary>
        /// 互信中心已批准
        /// </summary>
        public bool IsAgree { get; set; }

        /// <summary>
        /// 数据交换中的平台标识：平台编码的数值，编码不是数字时为0
        /// </summary>
        public long PlatformkeyID
        {
            get
            {
                long id;
                // TryParse leaves id at 0 when it fails, so "12" gives 12 while "A1", "" or null
                // give 0.
                long.TryParse(PlatformCode, out id);
                return id;
            }
        }

        /// <summary>
        /// 本平台参与的互信关系
        /// </summary>
        public IList<PlatformRelation> PlatRelationList { get; set; }
    }
}
