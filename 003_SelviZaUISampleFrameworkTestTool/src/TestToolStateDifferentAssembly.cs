/*
 * Implements ITestToolState2 by keeping each property in its own private field and returning
 * exactly the value last set.
 */
namespace SelviZa.UISample.Framework.Test.ToolState
{
    public class TestToolStateDifferentAssembly: ITestToolState2
    {
        /// <summary>
        /// Until they are set, these fields read as 0, null and 0.0f.
        /// </summary>
        private int _MyInt;
        private string _MyString;
        private float _MyFloat;

        public int MyInt
        {
            get{ return _MyInt;}
            set { _MyInt = value; }
        }
        
        public string MyString
        {
            get{ return _MyString; }
            set { _MyString = value; }
        }
        
        public float MyFloat
        {
            get{ return _MyFloat; }
            set { _MyFloat = value; }
        }
    }
}
