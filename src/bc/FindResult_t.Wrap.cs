using Native;

namespace bc
{
    /// <summary>
    /// A find result made from a native result that the find engine reported: the result owns it
    /// (the handle deletes it when the result is disposed) and has no symbol image until one is
    /// set.
    /// </summary>
    internal partial class FindResult_t
    {
        public unsafe FindResult_t(fnd.ResultIntf_t* aResult, ResultType_t aResultType)
        {
            mResult = new NativeResultHandle(aResult);
            mResultType = aResultType;
            mImageItem = new NativeImageItem((void*)null);
            mImage = new ImageHolder();
        }
    }
}
