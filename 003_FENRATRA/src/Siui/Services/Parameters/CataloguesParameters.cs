using System;

namespace FENRATRA.Siui.Services.Parameters;

/// <summary>
/// The arguments of a getCatalogues call: the partner category and the date the catalogues start from.
/// </summary>
public class CataloguesParameters
{
    public string PartnerCategory { get; }
    public DateTime Start { get; }

    public CataloguesParameters(string partnerCategory, DateTime start)
    {
        PartnerCategory = partnerCategory;
        Start = start;
    }
}
