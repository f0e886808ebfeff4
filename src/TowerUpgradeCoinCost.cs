/*
 * Editor-creatable asset holding a list of integer coin costs in levelCoin.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/TowerUpgradeBoard", fileName = "TowerUpgradeBoard.asset")]
public class TowerUpgradeCoinCost : ScriptableObject
{
    public List<int> levelCoin;
}
