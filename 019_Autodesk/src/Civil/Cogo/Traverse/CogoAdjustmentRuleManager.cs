/*
 * Supplies one shared, lazily created set of traverse adjustment rules and the angular balance
 * rule through static properties. The first read of Rules builds the Compass, Transit, Crandall
 * and Grant Line rules in that order. Later reads return that same list instance, so a change one
 * caller makes to it is seen by all.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.Cogo.Traverse
{
  public class CogoAdjustmentRuleManager
  {
    private static List<CogoAdjustmentRuleBase> _cogoAdjustmentRules;
    private static CogoAngularBalanceRule _cogoAngularBalanceRule;

    public static List<CogoAdjustmentRuleBase> Rules
    {
      get
      {
        if (_cogoAdjustmentRules == null)
        {
          _cogoAdjustmentRules = new List<CogoAdjustmentRuleBase>();
          _cogoAdjustmentRules.Add(new CogoAdjustmentCompass());
          _cogoAdjustmentRules.Add(new CogoAdjustmentTransit());
          _cogoAdjustmentRules.Add(new CogoAdjustmentCrandall());
          _cogoAdjustmentRules.Add(new CogoAdjustmentGrantLine());
        }
        return _cogoAdjustmentRules;
      }
    }

    public static CogoAngularBalanceRule AngularRule
    {
      get
      {
        // Created on first access and reused afterwards.
        if (_cogoAngularBalanceRule == null)
        {
          _cogoAngularBalanceRule = new CogoAngularBalanceRule();
        }
        return _cogoAngularBalanceRule;
      }
    }

    /// <summary>
    /// These return the same resource strings as the Name property of the matching rule class, so
    /// the names are available without building Rules.
    /// </summary>
    public static string AdjustmentCompassName => Properties.Resources.AdjustmentCompass;

    public static string AdjustmentTransitName => Properties.Resources.AdjustmentTransit;

    public static string AdjustmenCrandallName => Properties.Resources.AdjustmentCrandall;

    public static string AdjustmentGrantLineName => Properties.Resources.AdjustmentGrantLine;
  }
}
