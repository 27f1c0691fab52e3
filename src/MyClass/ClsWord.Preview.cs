// TEMPORARY SHELL (coordinator): replaced by the real CreateAXml / CreateQuestionPreview.
namespace CalriTix.MyClass
{
    public static partial class ClsWord
    {
        public static void CreateAXml(object docxPath, string xmlPath, int numberOfSections, int sectionNo) { }
        public static void CreateQuestionPreview(string docxPath, string folder, string idName, string kyokaID, int sectionNo) { }
    }
}
