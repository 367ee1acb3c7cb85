namespace Galritec.Model
{
    /// <summary>
    /// Adds no members; a response carries only what GalritecApiResult defines.
    /// </summary>
    public class LoyaltyProgramEditorResult : GalritecApiResult
    {
        
    }
}
