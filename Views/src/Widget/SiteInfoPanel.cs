/*
 * Widget that shows which source site is selected, either as a picture or as the site's display
 * name. Setting displaySite stores the value and redraws through updateWidget. updateWidget looks
 * the site up in the image dictionary built in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonTypes;
using Utility;
using Views.Properties;

namespace Views.Widget
{
    public partial class SiteInfoPanel : UserControl
    {
        private SourceWebSite m_displaySite;

        public SourceWebSite displaySite
        {
            get { return this.m_displaySite; }
            // Every assignment redraws, even when the value is unchanged.
            set
            {
                this.m_displaySite = value;
                updateWidget();
            }
        }

        public SiteInfoPanel()
        {
            InitializeComponent();
            // Filled after InitializeComponent and before any outside code can set displaySite.
            // updateWidget dereferences this dictionary, so it must not run earlier. A duplicate
            // key here would throw ArgumentException during construction.
            this.m_imageDic = new Dictionary<SourceWebSite, Image> {
                { SourceWebSite.Itp ,Resources.siteInfo_itp },
                { SourceWebSite.AtHome ,Resources.siteInfo_athome},
                { SourceWebSite.GooNet ,Resources.siteInfo_goo_net},
                { SourceWebSite.GoogleMaps,Resources.siteInfo_google_maps },
                { SourceWebSite.Gnavi,Resources.siteInfo_grunavi },
                { SourceWebSite.Hellowork,Resources.siteInfo_hellowork},
                { SourceWebSite.HotpepperBeauty, Resources.siteInfo_hotpepper_b},
                { SourceWebSite.FooMoo,Resources.siteInfo_hotpepper_g },
                { SourceWebSite.Rakuten,Resources.siteInfo_rakuten },
                { SourceWebSite.RakutenTravel,Resources.siteInfo_rakuten_travel },
                { SourceWebSite.Townwork,Resources.siteInfo_townwork },
                { SourceWebSite.VeeSchool,Resources.siteInfo_goo_school},
                { SourceWebSite.YahooAuction,Resources.siteInfo_yahoo_auction },
                { SourceWebSite.YahooBeauty,Resources.siteInfo_yahoo_beauty},
                { SourceWebSite.AnArea,Resources.siteInfo_an_area },
                { SourceWebSite.AnSelect,Resources.siteInfo_an_select},
                { SourceWebSite.AnRegular,Resources.siteInfo_an_regular},
                { SourceWebSite.EAidem,Resources.siteInfo_e_aidem},
                { SourceWebSite.FromANavi,Resources.siteInfo_fromAnavi },
                { SourceWebSite.EnJapanBaito,Resources.siteInfo_en_challenge_hata},
                { SourceWebSite.MyNaviBaito,Resources.siteInfo_mynavi_baito},
                { SourceWebSite.JobSense,Resources.siteInfo_jobsense },
                { SourceWebSite.RikuNaviNext,Resources.siteInfo_rikunavi_next },
                { SourceWebSite.EnJapanEmployment,Resources.siteInfo_en_tenshoku},
                { SourceWebSite.MyNaviTensyoku,Resources.siteInfo_mynavi },
                { SourceWebSite.Doda,Resources.siteInfo_doda},
                { SourceWebSite.FindJob,Resources.siteInfo_find_job_},
                { SourceWebSite.DomoNet,Resources.siteInfo_domo_net },
                { SourceWebSite.Alzo,Resources.siteInfo_alzo},
                { SourceWebSite.Create,Resources.siteInfo_create},
                { SourceWebSite.JournalNetwork , Resources.siteInfo_journalNetwork } ,
                { SourceWebSite.Yumex , Resources.siteInfo_yumex } ,        
                            
            };
        }

        
        /// <summary>
        /// Maps each site that has a picture to its background image; sites absent from it fall
        /// back to text.
        /// </summary>
        private Dictionary<SourceWebSite, Image> m_imageDic ;
        private void updateWidget()
        {
            // The lookup picks the display mode: a listed site shows only its image, an unlisted
            // one only its name.
            if (m_imageDic.ContainsKey(this.displaySite))
            {
                // The designer's placeholder label text is cleared so nothing is drawn over the
                // image.
                this.lblSiteName.Text = "";
                this.BackgroundImage = this.m_imageDic[this.displaySite];
            }
            else
            {
                this.lblSiteName.Text = EnumUtl.getDisplayName(this.displaySite);
                // Clearing the background keeps the previous site's image from staying visible
                // after switching to an unlisted site.
                this.BackgroundImage = null;
            }            
        }
    }
}
