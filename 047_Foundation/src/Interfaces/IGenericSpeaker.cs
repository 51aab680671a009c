/*
 * Contract for a generic speaker made of named bands, with an image, quantity limits and XML
 * support through ILinqXml.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Foundation.Interfaces
{
    public interface IGenericSpeaker : ILinqXml
    {
        string Name { get; }
        List<IGenericSpeakerBand> Bands { get; }
        Uri ImagePath { get; }
        ImageSource ImageSource { get; set; }

        int ProductQuantity { get; set; }

        int MaxQuantity { get; }
    }
}
