using System.Management;

namespace completionHandler
{
    /// <summary>
    /// Handler for a ManagementOperationObserver's ObjectReady event.
    /// </summary>
    public class MyHandler
    {
        private bool isComplete = false;

        public void Done(object sender, ObjectReadyEventArgs e)
        {
            isComplete = true;
        }
    }
}
