/*
 * A versioned model step: Version tags it, and Apply transforms an SGFModel.
 */
using System;
using PMComponents.SystemGroupFormat.SGFModels;

namespace PMComponents.SystemGroupFormat.SGFVersionCheck
{
    internal interface ISGFTransformation
    {
        Version Version { get; }
        void Apply(SGFModel model);
    }
}
