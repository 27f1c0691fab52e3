/*
 * Loads an XML file into a TreeNode hierarchy on construction, then resolves backslash-separated
 * paths against that tree to return a node's Tag string. Lookups walk the TNode field the
 * constructor builds.
 */
using System.Windows.Forms;
using System.Xml;

namespace CalriTix.MyClass
{
    /// <summary>
    /// カテゴリXML（Text・Tag属性を持つ要素の入れ子）をツリーノードに読み込む
    /// </summary>
    public class ClsXml
    {
        public TreeNode TNode;

        public ClsXml(string strXmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strXmlPath);
            TNode = MakeNode(doc.DocumentElement);
        }

        private TreeNode MakeNode(XmlElement element)
        {
            TreeNode node = new TreeNode(element.GetAttribute("Text"));
            node.Tag = element.GetAttribute("Tag");
            foreach (XmlNode child in element.ChildNodes)
            {
                // Only element children recurse, so text and comment nodes add no tree nodes.
                if (child is XmlElement)
                {
                    node.Nodes.Add(MakeNode((XmlElement)child));
                }
            }
            return node;
        }

        //ルートからのパス（\区切り）のノードのTagを取得する
        public string GetXmlTagID(string strPath, string strRoot)
        {
            string[] arrPath = strPath.Split('\\');
            // The first segment is compared with strRoot, not with the root node's Text. For
            // example, "Root\A\B" with strRoot "Root" walks A, then B.
            if (arrPath[0] != strRoot)
            {
                return null;
            }
            TreeNode node = TNode;
            for (int i = 1; i < arrPath.Length; i++)
            {
                TreeNode next = null;
                // If siblings share a Text, the first match is taken.
                foreach (TreeNode child in node.Nodes)
                {
                    if (child.Text == arrPath[i])
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                node = next;
            }
            // A path of only the root segment returns the root's Tag.
            return node.Tag.ToString();
        }
    }
}
