/*
 * Carries one name and value string pair, filled either by the two-argument constructor or by
 * setting the properties afterward.
 */
namespace ObroVel.Managers
{
  public class AcCustomDwgProperty
  {
    #region CONSTRUCTOR
    /// <summary>
    /// Leaves Name and Value null until they are set.
    /// </summary>
    public AcCustomDwgProperty()
    {
      
    }//endmethod
    public AcCustomDwgProperty(string sProperty, string sValue)
    {
      Name = sProperty;
      Value = sValue;
    }//endmethod
    #endregion CONSTRUCTOR

    #region PROPERTIES
    public string Name { get; set; }

    public string Value { get; set; }
    #endregion PROPERTIES
  }//endclass
}//endnamespace
