/*
 * Runs one fixed-time step of the puppet's automatic combat against the first enemy in the list.
 * Each call ticks the puppet's poison, no-healing and regeneration timers, then fills its attack
 * gauge and, once full, rolls hit, crit, defense-ignore, knockback and no-healing chances against
 * enemyDatas[0]. On a hit it applies damage and poison to that enemy. Enemy death is handled by
 * removing the entry at index 0 from both enemyDatas and enemys. It then settles lifesteal and
 * reflected damage back onto the puppet.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class FightingManager : MonoBehaviour {
	//自动进攻
	public void KuileiFight(){
		// Nothing runs unless the puppet, the player and at least one enemy are still alive. Every
		// timer advances by Time.fixedDeltaTime, so the method expects one call per fixed step.
		if (kuileiOn.hp > 0 && playerData.hp > 0 && eNumNow > 0) {
			string info;
			//中毒伤害
			if (kuileiOn.posionN> 0) {
				kuileiOn.posionT -= Time.fixedDeltaTime;
				if (kuileiOn.posionT <= 0) {
					// Poison scales with stack count, e.g. pDamage 20, posionL 2 and noPosion 0
					// give floor(20*2*1) = 40 per tick.
					float pd = Mathf.Floor (kuileiOn.pDamage*kuileiOn.posionL*(1-kuileiOn.noPosion/100));

					info = "<color=blue>"+kuileiOn.ename+"</color>  触发【中毒】失去生命："+pd;
					ShowFightinfo (info);
					//预判负值
					if (kuileiOn.hp - pd > 0) {
						kuileiOn.hp -= pd;
						RefreshKuileiHp ();
						kuileiOn.posionN--;
						if (kuileiOn.posionN == 0) {
							kuileiOn.posionL = 0;
							kuileitext.transform.GetChild (3).gameObject.SetActive (false);
							kuileitextJy.transform.GetChild (3).gameObject.SetActive (false);
						} else {
							// Ticks remaining restart the timer at length/60 seconds, the same
							// interval the enemy poison timer starts with.
							kuileiOn.posionT = length / 60;
						}
					} else {
						kuileiOn.hp = 0;
						kuileiOn.posionN = 0;
						kuileiOn.posionL = 0;
						kuileiOn.posionT = 0;
						info = "<color=blue>"+kuileiOn.ename+"</color>  <color=red>被毒死了！</color>";
						ShowFightinfo (info);
						RefreshKuileiHp ();

						if (isFighting) {
							kuileitext.transform.GetChild (3).gameObject.SetActive (false);
						}else{
							kuileitextJy.transform.GetChild (3).gameObject.SetActive (false);	
						}
						// Returning here skips regeneration and the attack for the step in which
						// the puppet dies.
						return;
					}
				}
			}
			// The no-healing timer counts down on every call; the flag clears and both panels hide
			// child 4 once it reaches zero, otherwise the icon stays shown.
			kuileiOn.noRecoverT -= Time.fixedDeltaTime;
			if (kuileiOn.noRecoverT <= 0) {
				kuileiOn.isNoRecover = false;
				kuileitext.transform.GetChild (4).gameObject.SetActive (false);
				kuileitextJy.transform.GetChild (4).gameObject.SetActive (false);
			} else {
				kuileitext.transform.GetChild (4).gameObject.SetActive (true);
				kuileitextJy.transform.GetChild (4).gameObject.SetActive (true);
			}

			//Recover 恢复
			if (kuileiOn.recover > 0 && !kuileiOn.isNoRecover) {
				kuileiOn.recoverT += Time.fixedDeltaTime;
				// Regeneration fires every length/60 seconds, e.g. each second when length is 60,
				// and is capped at hpMax.
				if (kuileiOn.recoverT >= length/60) {
					float recover = kuileiOn.recover;
					//预判溢出
					if (kuileiOn.hp+recover > kuileiOn.hpMax) {
						kuileiOn.hp = kuileiOn.hpMax;
					} else {
						kuileiOn.hp += recover;
					}
					info = "<color=blue>"+kuileiOn.ename+"</color>触发【恢复】获得生命：<color=green>"+recover+"</color>";
					ShowFightinfo (info);
					RefreshKuileiHp();
					kuileiOn.recoverT = 0;
				}
			}

			kuileiOn.eTime += Time.fixedDeltaTime;
			if (isFighting) {
				kuileitext.transform.GetChild(2).GetComponent<Slider>().value = kuileiOn.eTime * kuileiOn.speed / length;
			}
			if (isFightJy) {
				kuileitextJy.transform.GetChild(2).GetComponent<Slider>().value = kuileiOn.eTime * kuileiOn.speed / length;
			}
			// The gauge fills when eTime * speed reaches length, so the interval is length /
			// speed; e.g. length 60 and speed 2 give an attack every 30 seconds of fixed time.
			if (kuileiOn.eTime >= length / (kuileiOn.speed)) {
				kuileiOn.isHit = false;
				kuileiOn.isCrt = false;
				kuileiOn.isWs = false;
				kuileiOn.isBeatBack = false;
				// Unity's integer Random.Range(0, 100) yields 0 to 99, so hitRate 80 against
				// evasionRate 30 hits when the roll is below 50, a 50% chance.
				if (kuileiOn.hitRate - enemyDatas[0].evasionRate > UnityEngine.Random.Range (0, 100)) {
					kuileiOn.isHit = true;
				}
				if (kuileiOn.crt - enemyDatas[0].res > UnityEngine.Random.Range (0, 100)) {
					kuileiOn.isCrt = true;
				}
				if (kuileiOn.wsRate > UnityEngine.Random.Range (0, 100)) {
					kuileiOn.isWs = true;
				}
				if (kuileiOn.beatBackRate - enemyDatas[0].noHitBack > UnityEngine.Random.Range (0, 100)) {
					kuileiOn.isBeatBack = true;
				}
				//NoRecover 禁疗
				if (kuileiOn.noRecoverRate > UnityEngine.Random.Range (0, 100)) {
					// No-healing is rolled independently of the hit roll and locks the enemy's
					// healing for 3 seconds.
					enemyDatas[0].noRecoverT = 3;
					enemyDatas[0].isNoRecover = true;
				}
				//DamageOfPosion 中毒伤害
				if (kuileiOn.isHit) {	
					if (kuileiOn.damageOfPosion > 0 && kuileiOn.pdRate > UnityEngine.Random.Range (0, 100)) {
						//Posion 中毒
						if (enemyDatas[0].posionL == 0) {
							// The tick timer is set only for a fresh poison, so adding stacks does
							// not delay an already running tick.
							enemyDatas[0].posionT = length / 60;
						}
						// Each successful poison refreshes the duration to 3 ticks and adds one
						// stack up to a cap of 3; the stack count picks the green, yellow or red
						// colour below.
						enemyDatas[0].posionN = 3;
						enemyDatas[0].pDamage = kuileiOn.damageOfPosion;
						if (enemyDatas[0].posionL < 3) {
							enemyDatas[0].posionL ++;
						}
						info = "<color=blue>"+kuileiOn.ename+"</color>击中了<color=green>"+enemyDatas[0].ename+"</color>，并使目标中毒。";
						ShowFightinfo (info);
						if (enemyDatas[0].posionL == 1) {
							enemys [0].transform.GetChild (3).GetComponent<Text> ().color = Color.green;
						}
						if (enemyDatas[0].posionL == 2) {
							enemys [0].transform.GetChild (3).GetComponent<Text> ().color = Color.yellow;
						}
						if (enemyDatas[0].posionL == 3) {
							enemys [0].transform.GetChild (3).GetComponent<Text> ().color = Color.red;
						}
						enemys [0].transform.GetChild (3).gameObject.SetActive (true);
					}
					//击退效果
					if (kuileiOn.isBeatBack) {
						info = "<color=blue>"+kuileiOn.ename+"</color>击退了<color=green>"+enemyDatas[0].ename+"</color>，其进攻被打断。";
						ShowFightinfo (info);
						// Knockback subtracts hitBackTime from the enemy's gauge timer, pushing
						// back its next attack.
						enemyDatas[0].eTime -= kuileiOn.hitBackTime;
					}	
					if (enemyDatas[0].isNoRecover) {
						enemys [0].transform.GetChild (4).gameObject.SetActive (true);
					}
					bool isSkip = false;
					//Ws 无视
					if (kuileiOn.isWs) {
						if (kuileiOn.isCrt) {
							//暴击伤害
							kuileiOn.backAtk = Mathf.Floor (kuileiOn.atk * (1+kuileiOn.damageUp) * kuileiOn.crtUp * (1-enemyDatas[0].def/2/(1000+enemyDatas[0].def/2)));
							kuileiOn.atkTrue = Mathf.Floor (kuileiOn.backAtk*(1 - enemyDatas[0].jianshang/100));
							//攻击效果
							enemyDatas[0].hp -= kuileiOn.atkTrue;
							info = "<color=blue>"+kuileiOn.ename+"</color>对<color=green>"+enemyDatas[0].ename+"</color> 造成<size=45><color=red>"+kuileiOn.atkTrue+"</color></size>点生命的<color=red>【无视防御】【暴击】</color>伤害";
							ShowFightinfo (info);
						} else {
							kuileiOn.backAtk = Mathf.Floor (kuileiOn.atk * (1+kuileiOn.damageUp) * (1-enemyDatas[0].def/2/(1000+enemyDatas[0].def/2)));
							kuileiOn.atkTrue = Mathf.Floor (kuileiOn.backAtk*(1 - enemyDatas[0].jianshang/100));
							//攻击效果
							enemyDatas[0].hp -= kuileiOn.atkTrue;
							info = "<color=blue>"+kuileiOn.ename+"</color>对<color=green>"+enemyDatas[0].ename+"</color> 造成<size=38><color=red>"+kuileiOn.atkTrue+"</color></size>点生命的<color=red>【无视防御】</color>伤害";
							ShowFightinfo (info);
						}

					} else if (kuileiOn.isCrt) {
						// Crit multiplies by crtUp before defense; for example atk 200 with
						// damageUp 0, crtUp 2 and a float def of 1000 gives floor(400*0.5) = 200
						// before jianshang.
						kuileiOn.backAtk = Mathf.Floor (kuileiOn.atk * (1+kuileiOn.damageUp) * kuileiOn.crtUp * (1-enemyDatas[0].def/(1000+enemyDatas[0].def)));
						kuileiOn.atkTrue = Mathf.Floor (kuileiOn.backAtk*(1 - enemyDatas[0].jianshang/100));
						//攻击效果
						enemyDatas[0].hp -= kuileiOn.atkTrue;
						info = "<color=blue>"+kuileiOn.ename+"</color>对<color=green>"+enemyDatas[0].ename+"</color> 造成<size=45><color=red>"+kuileiOn.atkTrue+"</color></size>点生命的<color=red>【暴击】</color>伤害";
						ShowFightinfo (info);
					}else{
						kuileiOn.backAtk = Mathf.Floor (kuileiOn.atk * (1+kuileiOn.damageUp) * (1-enemyDatas[0].def/(1000+enemyDatas[0].def)));
						kuileiOn.atkTrue = Mathf.Floor (kuileiOn.backAtk*(1 - enemyDatas[0].jianshang/100));
						//攻击效果
						enemyDatas[0].hp -= kuileiOn.atkTrue;
						info = "<color=blue>"+kuileiOn.ename+"</color>对<color=green>"+enemyDatas[0].ename+"</color> 造成<size=38><color=red>"+kuileiOn.atkTrue+"</color></size>点生命的伤害";
						ShowFightinfo (info);
					}
						
					//显示扣除血量效果
					if (enemyDatas[0].hp > 0) {
						enemys [0].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[0].hp/enemyDatas[0].hpMax;
						enemys [0].transform.GetChild (1).GetComponent<Text>().text = enemyDatas[0].hp + "/" + enemyDatas[0].hpMax;
					} else {
						try{
							enemys [0].transform.GetChild(0).GetComponent<Slider>().value = 0;
							enemys [0].transform.GetChild (1).GetComponent<Text>().text = "0 /" + enemyDatas[0].hpMax;
							if(isFighting){
								fightingInfor.text = "<color=red>--------【"+enemyDatas[0].ename+"】已经死亡--------</color>\n"+fightingInfor.text;
							}
							if(isFightJy){
								fightingInforJy.text = "<color=red>--------【"+enemyDatas[0].ename+"】已经死亡--------</color>\n"+fightingInforJy.text;
							}
							// eNumNow, enemyDatas and enemys are all reduced together so index 0
							// of both lists keeps pointing at the same enemy.
							eNumNow -= 1;
							//掉落取得
							DropSomething(enemyDatas[0]);
							//移除列表
							enemyDatas.RemoveAt (0);
							//销毁物件
							GameObject.Destroy (enemys[0]);
							enemys.RemoveAt (0);
							// isSkip marks that index 0 now refers to the next enemy or to
							// nothing, so the reflect step must not read it.
							isSkip = true;
							//胜利判定
							if (eNumNow == 0) {
								Win();
								isWin = true;
							}
						}catch{
						}
					}

					//吸血
					if (!isWin) {
						// Lifesteal is a percentage of the damage actually dealt, e.g. getHp 10
						// with atkTrue 150 heals 15, and it still applies on a killing blow unless
						// the fight was won.
						if (kuileiOn.getHp > 0 && kuileiOn.hp > 0 && !kuileiOn.isNoRecover) {
							float getHp = Mathf.Floor (kuileiOn.getHp * kuileiOn.atkTrue / 100);

							//预判溢出
							if (kuileiOn.hp + getHp > kuileiOn.hpMax) {
								kuileiOn.hp = kuileiOn.hpMax;
							} else {
								kuileiOn.hp += getHp;
							}
							info = "<color=blue>"+kuileiOn.ename+"</color>触发【吸血】获得生命恢复："+getHp;
							ShowFightinfo (info);
							RefreshKuileiHp ();
						}
					}
					//反弹（库伤害）
					if (!isSkip && enemyDatas[0].fanTan > 0 && enemyDatas[0].hp > 0) {
						// Reflection uses backAtk, the damage before jianshang, e.g. backAtk 200,
						// noFanTan 0 and fanTan 10 return 20.
						float fantan = Mathf.Floor (kuileiOn.backAtk*(1 - kuileiOn.noFanTan/100)*enemyDatas[0].fanTan/100);
						//预判负值
						if (kuileiOn.hp - fantan > 0) {
							kuileiOn.hp -= fantan;
						} else {
							kuileiOn.hp = 0;
						}
						info = "<color=blue>"+kuileiOn.ename+"</color>  触发【反弹】失去生命："+fantan;
						ShowFightinfo (info);
						RefreshKuileiHp ();

						if (kuileiOn.hp == 0) {
							info = "<color=blue>"+kuileiOn.ename+"</color>  <color=red>被反弹伤害杀死！</color>";
							ShowFightinfo (info);
						}
					}
				} else {
					info = "<color=blue>"+kuileiOn.ename+"</color>攻击<color=green>"+enemyDatas[0].ename+"</color>，但是目标躲开了";
					ShowFightinfo (info);
				}

				// The gauge resets after every attack, hit or miss, and fightTurn counts the
				// puppet's attacks.
				kuileiOn.eTime = 0;
				fightTurn++;
			}
		}
	}
}
