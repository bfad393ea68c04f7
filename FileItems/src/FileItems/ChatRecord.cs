namespace FileItems
{
    /// <summary>
    /// Holds all the information about whatsapp/chat records
    /// </summary>  
    public class ChatRecord : Record
    {
        /// <summary>
        /// Contructor to create an object with default initialization
        /// </summary>
        public ChatRecord()
        {

        }
    }
}
