/*
 * Builds and caches one data-getter panel per source site, and copies tree-node data between those
 * panels and the saved list held by DataAPI. createDataGetterPanel first moves onto the UI thread
 * of the given invoker, then creates a panel on the first request for a site and returns that same
 * instance on later requests. reflectTreeDataToGetterPanels pushes each saved entry into its
 * site's panel, creating panels as needed. reflectTreeDataFromGetterPanles clears the saved list
 * and rebuilds it from every cached panel and every DataType. Because the cache is static, both
 * reflect methods work on the panels created by any earlier call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Data;
using CommonTypes;

namespace Views
{
    public class DataGetterPanelFactory
    {
        /// <summary>
        /// Process-wide cache keyed by site; entries are only added, never removed, in this class.
        /// Writes happen on the invoker's thread because createDataGetterPanel switches to that
        /// thread before touching the cache.
        /// </summary>
        private static Dictionary<CommonTypes.SourceWebSite, IDataGetterPanel> m_panels = new Dictionary<SourceWebSite, IDataGetterPanel>();

        /// <summary>
        /// Returns an array copy of the cached panels, so sites that have never been requested have
        /// no panel in it.
        /// </summary>
        public static IDataGetterPanel[] allPanels { get {
            return m_panels.Values.ToArray();
        } }

        /// <summary>
        /// Uses the main window held by ViewAPI as the invoker, so the panel is created on that
        /// window's UI thread.
        /// </summary>
        public static IDataGetterPanel createDataGetterPanel(SourceWebSite site){
            return createDataGetterPanel(ViewAPI.instance.m_mainWindow, site);
        }

        /// <summary>
        /// Returns the cached panel for site and creates it on first use. Throws ArgumentException
        /// for Nothing and NotImplementedException for any site that has no case below.
        /// </summary>
        public static IDataGetterPanel createDataGetterPanel(ISynchronizeInvoke form, SourceWebSite site)
        {
            // Off the UI thread, the method re-enters itself through Invoke. Invoke blocks until
            // the delegate has run, so ret already holds the panel created on the owning thread
            // when it is returned.
            if (form.InvokeRequired)
            {
                IDataGetterPanel ret = null;
                form.Invoke(new Action(()=>{
                    ret = createDataGetterPanel(form, site);
                }), null);
                return ret;
            }

                // On a miss the switch stores a new panel; the throwing cases leave the cache
                // unchanged.
                if (!m_panels.ContainsKey(site))
                {
                    switch (site)
                    {
                        case SourceWebSite.Nothing:
                            throw new ArgumentException();
                        case SourceWebSite.AtHome:
                            m_panels[site] = new DataGetterPanelForAtHome(); 
                            break;
                        case SourceWebSite.FooMoo:
                            m_panels[site] = new DataGetterPanelForFooMoo();
                            break;
                        case SourceWebSite.Gnavi:
                            m_panels[site] = new DataGetterPanelForGnavi();
                            break;
                        case SourceWebSite.GooNet:
                            m_panels[site] = new DataGetterPanelForGooNet();
                            break;
                        case SourceWebSite.Hellowork:
                            m_panels[site] = new DataGetterPanelForHellowork();
                            break;
                        case SourceWebSite.Itp:
                            m_panels[site] = new DataGetterPanelForItp();
                            break;
                        case SourceWebSite.Rakuten:
                            m_panels[site] = new DataGetterPanelForRakuten();
                            break;
                        case SourceWebSite.RakutenTravel:
                            m_panels[site] = new DataGetterPanelForRakutenTravel();
                            break;
                        case SourceWebSite.Townwork:
                            m_panels[site] = new DataGetterPanelForTownwork();
                            break;
                        case SourceWebSite.GoogleMaps:
                            m_panels[site] = new DataGetterPanelForGoogleMaps();
                            break;
                        case SourceWebSite.YahooAuction:
                            m_panels[site] = new DataGetterPanelForYahooAuction();
                            break;
                        case SourceWebSite.YahooBeauty:
                            m_panels[site] = new DataGetterPanelForYahooBeauty();
                            break;
                        case SourceWebSite.VeeSchool:
                            m_panels[site] = new DataGetterPanelForGooSchool();
                            break;
                        case SourceWebSite.HotpepperBeauty:
                            m_panels[site] = new DataGetterPanelForHotpepperBeauty();
                            break;
                        case SourceWebSite.BusinessMall:
                            m_panels[site] = new DataGetterPanelForBusinessMall();
                            break;
                        case SourceWebSite.BizFile:
                            m_panels[site] = new DataGetterPanelForBizFile();
                            break;
                        case SourceWebSite.AnSelect:
                            m_panels[site] = new DataGetterPanelForAnSelect();
                            break;
                        case SourceWebSite.AnArea:
                            m_panels[site] = new DataGetterPanelForAnArea();
                            break;
                        case SourceWebSite.AnRegular:
                            m_panels[site] = new DataGetterPanelForAnRegular();
                            break;
                        case SourceWebSite.EAidem:
                            m_panels[site] = new DataGetterPanelForEAidem();
                            break;
                        case SourceWebSite.FromANavi:
                            m_panels[site] = new DataGetterPanelForFromANavi();
                            break;
                        case SourceWebSite.EnJapanBaito:
                            m_panels[site] = new DataGetterPanelForEnJapanBaito();
                            break;
                        case SourceWebSite.MyNaviBaito:
                            m_panels[site] = new DataGetterPanelForMyNaviBaito();
                            break;
                        case SourceWebSite.JobSense:
        	                m_panels[site] = new DataGetterPanelForJobSense();
                            break;
                        case SourceWebSite.RikuNaviNext:
                            m_panels[site] = new DataGetterPanelForRikuNaviNext();
                            break;
                        case SourceWebSite.EnJapanEmployment:
                            m_panels[site] = new DataGetterPanelForEnJapanEmployment();
                            break;
                        case SourceWebSite.MyNaviTensyoku:
                            m_panels[site] = new DataGetterPanelForMyNaviTensyoku();
                            break;
                        case SourceWebSite.Doda:
                            m_panels[site] = new DataGetterPanelForDoda();
                            break;
                        case SourceWebSite.FindJob:
                            m_panels[site] = new DataGetterPanelForFindJob();
                            break;
                        case SourceWebSite.DomoNet:
                            m_panels[site] = new DataGetterPanelForDomoNet();
                            break;
                        case SourceWebSite.Calamel:
                            m_panels[site] = new DataGetterPanelForCalamel();
                            break;
                        case SourceWebSite.YahooShopping:
                            m_panels[site] = new DataGetterPanelForYahooShopping();
                            break;
                        case SourceWebSite.JournalNetwork:
                            m_panels[site] = new DataGetterPanelForJournalNetwork();
                            break;
                        case SourceWebSite.Alzo:
                            m_panels[site] = new DataGetterPanelForAlzo();
                            break;
                        case SourceWebSite.Yumex:
                            m_panels[site] = new DataGetterPanelForYumex();
                            break;
                        case SourceWebSite.Create:
                            m_panels[site] = new DataGetterPanelForCreate();
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }

                // Present at this point, because every case that does not throw has stored a panel
                // for site.
                return m_panels[site];
        }

        /// <summary>
        /// Pushes each saved entry from DataAPI into its site's panel. Entries with null
        /// nodeCollectionData are skipped. An exception for one entry, including an unsupported
        /// site thrown by the factory, is swallowed so the remaining entries are still applied.
        /// </summary>
        public static void reflectTreeDataToGetterPanels()
        {
            foreach (var store in DataAPI.instance.treeNodeSaveDatas)
            {
                try
                {
                    if (store.nodeCollectionData != null)
                    {
                        var panel = DataGetterPanelFactory.createDataGetterPanel(store.site);
                        panel.setTreeNodeData(store.nodeCollectionData, store.site, store.dataType);
                        // Itp address data is also given to the GoogleMaps panel, with site still
                        // Itp and type Address, so both panels receive the same node collection.
                        if (store.site == SourceWebSite.Itp && store.dataType == DataType.Address)
                        {
                            DataGetterPanelFactory.createDataGetterPanel(SourceWebSite.GoogleMaps).
                                setTreeNodeData(store.nodeCollectionData, store.site, store.dataType);
                        }
                    }
                }
                catch (Exception){}
            }
        }

        /// <summary>
        /// Inverse of reflectTreeDataToGetterPanels: empties the saved list, then adds one entry
        /// per cached site and per DataType value. Only sites with a cached panel contribute, so
        /// saved entries for other sites are not kept after this call.
        /// </summary>
        public static void reflectTreeDataFromGetterPanles()
        {
            DataAPI.instance.treeNodeSaveDatas.Clear();
            foreach (var site in m_panels.Keys)
            {
                // The factory throws for Nothing, so Nothing cannot enter the cache through it.
                if (site != SourceWebSite.Nothing)
                {
                    foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                    {
                        try
                        {
                            // If a panel throws for a data type, no entry is added for that type;
                            // any returned value, null included, is added as is.
                            TreeNodeCollection data = m_panels[site].getTreeNodeData(dataType);
                            DataAPI.instance.treeNodeSaveDatas.Add(new TreeNodeSaveDeta(site, dataType, data));
                        }
                        catch (Exception) { }
                    }
                }
            }
        }
    }
}
