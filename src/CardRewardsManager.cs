/*
 * Draws the mystery card prizes. The constructor makes one TokenRewards for each Tokens.TokenType.
 * Both draws pick uniformly from a list that is rebuilt on every call, and ReceivableTokens
 * filters the tokens by CanReceive at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the mystery cards' prizes.
/// </summary>
public class CardRewardsManager
{
	private List<TokenRewards> m_TokenRewards = new List<TokenRewards>();

	public CardRewardsManager()
	{
		foreach (Tokens.TokenType type in Enum.GetValues(typeof(Tokens.TokenType)))
		{
			TokenRewards reward = new TokenRewards();
			reward.token = new Tokens();
			reward.token.Token = type;
			m_TokenRewards.Add(reward);
		}
	}

	/// <summary>
	/// One reward at random; a character token only while some token can still be received.
	/// </summary>
	public CardRewards GetRandomCardReward()
	{
		List<CardRewards.RewardType> types = new List<CardRewards.RewardType>();
		foreach (CardRewards.RewardType type in Enum.GetValues(typeof(CardRewards.RewardType)))
		{
			// characterToken stays in the pool only while some token can still be received, so a
			// later GetRandomTokenReward has something to return.
			if (type != CardRewards.RewardType.characterToken || ReceivableTokens().Count > 0)
			{
				types.Add(type);
			}
		}

		CardRewards reward = new CardRewards();
		// With int arguments, Random.Range leaves out the maximum, so each index is equally
		// likely. For example, there are 24 types, or 23 without characterToken.
		reward.Reward = types[UnityEngine.Random.Range(0, types.Count)];
		return reward;
	}

	/// <summary>
	/// Expects at least one token whose CanReceive is true.
	/// </summary>
	public TokenRewards GetRandomTokenReward()
	{
		List<TokenRewards> tokens = ReceivableTokens();
		return tokens[UnityEngine.Random.Range(0, tokens.Count)];
	}

	private List<TokenRewards> ReceivableTokens()
	{
		List<TokenRewards> tokens = new List<TokenRewards>();
		foreach (TokenRewards reward in m_TokenRewards)
		{
			if (reward.token.CanReceive)
			{
				tokens.Add(reward);
			}
		}
		return tokens;
	}
}
