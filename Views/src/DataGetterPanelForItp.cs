    /*
     * Itp panel that pairs an industry tree (tree1) with an address tree (tree2) to request
     * company data. Industries are fetched from the site and delivered back through
     * setTreeNodeData. Addresses are built once in the constructor from the ITP_Address resource
     * text, so the tree2 fetch button is hidden. The data button needs a selection in both trees
     * and queues one CompanyInfo request per address and industry pair through
     * DataGetAgent.instance.
     */
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Windows.Forms;
    
    using CommonTypes;
    using DataGetter;
    using Utility;
    using Views.Properties;
    
    namespace Views {
        public partial class DataGetterPanelForItp : DataGetterPanelBaseIndustryAddress {
            public override SourceWebSite targetSite {
                get { return SourceWebSite.Itp; }
            }
            public List<TreeNode> selectedAddressNodes {
                // Uses getCheckedNode on tree2, not the getCheckedBottomNode used for tree1.
                get { return TreeNodeUtl.getCheckedNode(tree2.Nodes) ; }
            }
            public List<TreeNode> selectedWordNodes {
                get {
                    var nodes = TreeNodeUtl.getCheckedBottomNode(tree1.Nodes);

                    // Copying gives each caller its own new list.
                    var tmp = new List<TreeNode>();
                    foreach (var node in nodes)
                        tmp.Add(node);
                    return tmp;
                    
                }
            }

            /// <summary>
            /// TopNode is the first fully visible node of tree1, so setting it scrolls the tree
            /// rather than changing selection or checks.
            /// </summary>
            public TreeNode wordNode { 
                get { return tree1.TopNode; }
                set { tree1.TopNode = value; }
            }

            protected override IEnumerable<TreeNode> selectedConditionNodes1 {
                get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
            }
            
            public DataGetterPanelForItp() {
                InitializeComponent();
                m_enableCompanyInfoCount = true;
                btnGetTree2.Visible = false;
                var nodes = TreeNodeUtl.createNodeFromSimpleText(Resources.ITP_Address);
                setTree2Node(nodes);
            }

            protected override void getTreeData(DataType type) {
                switch (type) {
                    case DataType.Industry:
                        var data = new DataRequestItp(this.blockPanelGettingTree1, this, DataType.Industry) {
                            unableControlOnProcess = this.btnGetTree1,
                            visibleControlOnProcess = this.blockPanelGettingTree1
                        };
                        DataGetAgent.instance.enqueueDataRequest(data);
                        break;
                    case DataType.Address:
                        // The Address case queues a request with no loading panel; its result is
                        // dropped by setTreeNodeData.
                        DataGetAgent.instance.enqueueDataRequest(new DataRequestItp(null, this, DataType.Address));
                        break;
                }
            }

            protected override bool onDataGetButtonClicked() {
                // Both sides are required because requests are built from pairs; an empty side
                // would produce no requests at all.
                if (this.selectedAddressNodes.Count == 0 || this.selectedWordNodes.Count == 0) {
                    MessageBox.Show("業種と住所、両方選択してください","",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return false;
                }

                var hi = DataGetterForItp.instance;
                // The nested loops form the cross product: 2 checked addresses and 3 industries
                // queue 6 requests, and the first refused one returns false.
                foreach (TreeNode addrNode in this.selectedAddressNodes) {
                    foreach (TreeNode wordNode in this.selectedWordNodes) {
                        if (!DataGetAgent.instance.enqueueDataRequest(
                            new DataRequestItp(this, DataType.CompanyInfo, wordNode, addrNode)))
                            return false;
                    }
                }

                return true;
            }
            
            private void btnGetIndustry_Click(object sender, EventArgs e) {
                this.getTreeData(DataType.Industry);
            }


            private void btnGetAddr_Click(object sender, EventArgs e) {
                DataGetAgent.instance.enqueueDataRequest(new DataRequestItp(null, this, DataType.Address));
            }

            private void btnTEST_Click(object sender, EventArgs e) {
            }

            public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type) {
                switch (type) {
                    case DataType.Industry:
                        this.setTree1Node(data);
                        break;
                    case DataType.Address:
                        // Address data is ignored because tree2 already holds the resource-built
                        // addresses.
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            public override TreeNodeCollection getTreeNodeData(DataType type) {
                switch (type) {
                    case DataType.Industry:
                        return tree1.Nodes;
                    default:
                        // Only Industry has a tree to hand back; every other type gets null.
                        return null;
                }
                
            }
        }
    }
