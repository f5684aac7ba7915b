namespace VarwinCore
{
    /// <summary>The logic list helpers under the other spelling that some scenes use.</summary>
    public static class VList
    {
        public static void SetItem(object list, object index, object value, bool insert) => Varwin.VList.SetItem(list, index, value, insert);
    }
}
