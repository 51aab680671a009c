namespace Foundation
{
    /// <summary>Why a venue collection is made (a custom rack built from a template, for one).</summary>
    public enum NodeCollectionPurpose
    {
        CustomNodeCollection
    }
}
