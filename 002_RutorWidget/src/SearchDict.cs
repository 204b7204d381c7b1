using System.Collections.Generic;

namespace RutorWidget
{
    /// <summary>
    /// A release list: release id to its data, in the order the server sent it.
    /// </summary>
    public class SearchDict : Dictionary<string, GetAllData.PageData>
    {
    }
}
