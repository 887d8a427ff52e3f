/*
 * A plain record of settable properties for one node, with integer fields named for its own index,
 * its parent's index and the first and last child indices, plus level, title, content, logo and
 * event data; every int starts at 0.
 */
namespace HotelBackendTool.Entity.Channel
{
    public class ParentChildNode
    {
        public int MUid { get; set; }
        public int PMid { get; set; }

        public int Menuindex { get; set; }

        public int index { get; set; }

        public int parent_index { get; set; }

        public string Parent_Title { get; set; }

        public int first_child_index { get; set; }

        public int last_child_index { get; set; }

        public int level
        {
            get;

            set;
        }

        public string Title
        {
            get;

            set;
        }
        public string Content
        {
            get;

            set;
        }
        
        public string LogoPath { get; set; }
        
        public int alignedLogoPos { get; set; }
        
        public int eventid { get; set; }
    }
}
