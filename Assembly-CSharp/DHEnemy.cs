/*
 * Reconciles an enemy's on-screen movement with positions reported by the server. fixPosition
 * records a server position and a timer, Update adds frame time to that timer while a correction
 * is pending, and moveByServer or letRoleIdle then run moveToEstimatedPosition. That method
 * projects the recorded position forward by Speed times the timer and steers the enemy toward it,
 * speeding it up when the error is large. The four fields m_fixPosition, m_fixPositionWaitTime,
 * m_isFixPositionDone and m_targetPosition hold this shared correction state. Debuff hits caused
 * by the local player are reported back to the server as skill hits.
 */
using DHScripts;
using Behave.Runtime;
using Cmd;
using static MsgNode;
using UnityEngine;
public class DHEnemy:DHCharacter {
    public DHEnemy() {		
       camp=DH_CHAR_CAMP.kCampEnemy;
       type=DH_CHAR_TYPE.kTypeEnemy;
    }
    /// <summary>
    /// Write-only; sets the destination that the correction code steers toward.
    /// </summary>
    public Vector3 TargetPosition { 
        set { m_targetPosition = value; }
    }
    public override void OnDestroy() {
        base.OnDestroy();	
    }
    void Awake() {
		Init ();
    }
	public override void Init() {
		base.Init ();
        Speed = 2.0f; //测试用	
	}
	public override void Updates() {		
		base.Updates ();				
        if(!m_isFixPositionDone)
            m_fixPositionWaitTime += Time.deltaTime;
	}
	// Update is called once per frame
    void Update () {				
        Updates(); 
    }
    /// <summary>
    /// Positive speeds are applied; zero or negative ones are ignored. The panel receives the old
    /// hp before it is overwritten, so it can show the change.
    /// </summary>
    public void UpdateData(BattleNPC npc) {
        if (npc == null)
            return;

        if (npc.speed > 0.0f)
            applySpeed(npc.speed);

        if (npc.hp != hp) {
            if(DHBattleEnemyPanel.Self!=null && (this == DHBattleEnemyPanel.Self.Character) ) {
                DHBattleEnemyPanel.Self.ShowChar(this,(long)hp,(long)npc.hp,HpMax);
            }                            
            hp=npc.hp;
        }
    }
    /// <summary>
    /// With fixTime non-zero, the call only advances the estimate and stores fixTime as the new
    /// timer, without moving. All offsets have y zeroed, and z is scaled by m_moveYmod before
    /// lengths are measured and by m_moveYRecip when turned back into world space.
    /// </summary>
    private void moveToEstimatedPosition(bool resetTarget,Vector3 newTarget,Vector3 fixOffset,float fixTime) {		
		if(DHMain.qualityLevel<3) {		
			// Lower quality: the estimate is m_fixPosition moved toward the target by Speed times
			// the elapsed wait, in a straight line.
			Vector3 diff=m_targetPosition-m_fixPosition;  //目标到预期位置的位移
			diff.y=0;
		    diff.z*=DHCharacter.m_moveYmod;
			diff=m_fixPositionWaitTime*Speed*diff.normalized;		
			Vector3 est=new Vector3(diff.x+m_fixPosition.x,0,diff.z*DHCharacter.m_moveYRecip+m_fixPosition.z)+fixOffset;
			m_fixPosition=est;
            m_fixPositionWaitTime=fixTime;
			if(fixTime!=0) {				
				return;
			} else if(m_fixPositionWaitTime<0) {			
				moveToPosition(est,false,false);
				return;
			}
			
			//将预期位置限制在边上
			float radius=0.5f;
			// The estimate is kept inside the scene limits, inset by the controller radius or by
			// 0.5 when there is no controller.
			if(DHMain.currentScene!=null) {
				if(controller!=null) {
					radius=controller.radius;
				}
				if(est.x>DHMain.currentScene.m_sceneLimitMaxX-radius) {
					est.x=DHMain.currentScene.m_sceneLimitMaxX-radius;
				} else if(est.x<DHMain.currentScene.m_sceneLimitMinX+radius) {
					est.x=DHMain.currentScene.m_sceneLimitMinX+radius;
				}
				if(est.z>DHMain.currentScene.m_sceneLimitMaxZ-radius) {
					est.z=DHMain.currentScene.m_sceneLimitMaxZ-radius;
				} else if(est.z<DHMain.currentScene.m_sceneLimitMinZ+radius) {
					est.z=DHMain.currentScene.m_sceneLimitMinZ+radius;
				}
			}
								
            float errorSqr=(T_transform.position-est).sqrMagnitude;					
			// Squared-error tiers: a distance of 3 gives 9, which falls in the 4–20 band, so the
			// enemy moves at double speed. An error of 1 or less ends the correction. The speed is
			// scaled after moveToPosition returns.
			if(errorSqr>20.0f) {
				moveToPosition(est,false,false);					
				m_processedSpeed=m_processedSpeed*3;
			} else if(errorSqr>4.0f) {
				moveToPosition(est,false,false);
				m_processedSpeed=m_processedSpeed*2;
			} else if(errorSqr>1.0f) {
				moveToPosition(est,false,false);				
			} else {				
				m_isFixPositionDone=true;
		    }
            if(resetTarget)
     	        m_targetPosition=newTarget;
						
		} else {		
            // Higher quality: the estimate lies on the line from the target to m_fixPosition,
            // shortened by Speed times the wait. It can pass beyond the target when the wait is
            // long.
            float radius=0.5f;
			Vector3 circleCenter=m_fixPosition;				
			Vector3 toCenter=circleCenter-m_targetPosition;
			Vector3 diff=T_transform.position-m_targetPosition;	
            toCenter.y=0; toCenter.z*=DHCharacter.m_moveYmod;
            diff.y=0; diff.z*=DHCharacter.m_moveYmod;
            fixOffset.y=0;
			                                    			
			float toCenterLen=(toCenter.magnitude-(m_fixPositionWaitTime*Speed));
            float diffLenSqr=diff.sqrMagnitude;
			Vector3 toCenterDir=toCenter.normalized;
			toCenter=toCenterLen*toCenterDir;
			circleCenter=new Vector3(toCenter.x+m_targetPosition.x,0,toCenter.z*DHCharacter.m_moveYRecip+m_targetPosition.z)+fixOffset;				
			m_fixPosition=circleCenter;								
			m_fixPositionWaitTime=fixTime;

            if(fixTime!=0) {			
				return;
			} else if(m_fixPositionWaitTime<0) {
				moveToPosition(circleCenter,false,false);
				return;
			}

		    if(DHMain.currentScene!=null) {
				if(controller!=null) {
					radius=controller.radius;
				}
				if(circleCenter.x>DHMain.currentScene.m_sceneLimitMaxX-radius) {
					circleCenter.x=DHMain.currentScene.m_sceneLimitMaxX-radius;
				} else if(circleCenter.x<DHMain.currentScene.m_sceneLimitMinX+radius) {
					circleCenter.x=DHMain.currentScene.m_sceneLimitMinX+radius;
				}
				if(circleCenter.z>DHMain.currentScene.m_sceneLimitMaxZ-radius) {
					circleCenter.z=DHMain.currentScene.m_sceneLimitMaxZ-radius;
				} else if(circleCenter.z<DHMain.currentScene.m_sceneLimitMinZ+radius) {
					circleCenter.z=DHMain.currentScene.m_sceneLimitMinZ+radius;
				}
			}
			
			if(resetTarget) {
				m_targetPosition=newTarget;
				diff=T_transform.position-m_targetPosition;
                diff.z*=DHCharacter.m_moveYmod;
				diffLenSqr=diff.sqrMagnitude;
			} 
			
			// From here on, toCenterLen holds a squared length, which is why it is compared with
			// 16 (4 units) and with diffLenSqr.
			toCenter=circleCenter-m_targetPosition;
			toCenter.z*=DHCharacter.m_moveYmod;
			toCenterDir=toCenter.normalized;			
            toCenterLen=toCenter.sqrMagnitude;	

            Vector3 line=Vector3.zero;
            // Splits the enemy's offset from the target into a part along the target-to-estimate
            // axis (line) and a perpendicular part (side). toSide is the gap along that axis
            // between the estimate and the enemy's projection.
            if(toCenter!=Vector3.zero)
					line=Vector3.Project(diff,toCenter);
				Vector3 side=diff-line;
				Vector3 toSide=toCenter-line;
				
                Vector3 toDiff=toCenter-diff;			
				float sideSize=side.sqrMagnitude;				
				float toSideLen=toSide.magnitude;
				float toSideLenSqr=toSideLen*toSideLen;				
				
				// The enemy is within 1 unit of the estimate, so the correction ends.
				if(toDiff.sqrMagnitude<1.0f) {
				    m_isFixPositionDone=true;
				    return;
				} 
				else if(diffLenSqr>4.0f*toCenterLen) {
					
					if(toCenterLen>16.0f) {									
				        moveToPosition(m_targetPosition,false,false);				
						m_processedSpeed=m_processedSpeed*3;
					} else {					
						moveToPosition(m_targetPosition,false,false);				
						m_processedSpeed=m_processedSpeed*2;
					}					
				} else if(diffLenSqr>toCenterLen) {
					
					if(toSideLenSqr>toCenterLen && toCenterLen>16.0f) {                        					
						moveToPosition(m_targetPosition,false,false);				
						m_processedSpeed=m_processedSpeed*3;
					} else if(toSideLenSqr>toCenterLen && toCenterLen<=16.0f) {
						m_isFixPositionDone=true;
					} 
					else {
						// Example: with toSideLen 1 and sideSize 0, next is (1+2)/3 = 1. The aim
						// point is then 2 units from the estimate toward the target, and the enemy
						// moves there at double speed.
						float next=(toSideLen+Mathf.Sqrt(4*toSideLenSqr+3*sideSize))*0.333333f;
                        Vector3 nextPos=toCenter-(next+toSideLen)*toCenterDir;
						nextPos.z*=DHCharacter.m_moveYRecip;
                        nextPos+=m_targetPosition;
						moveToPosition(nextPos,false,false);
						m_processedSpeed=m_processedSpeed*2;
					}
				} else if(toCenterLen>1.0f && toSideLen!=0) {		
					
					if(toSideLenSqr>toCenterLen && toCenterLen>16.0f) {                        						
						moveToPosition(m_targetPosition,false,false);						
						m_processedSpeed=m_processedSpeed*3;
					} else if(toSideLenSqr>toCenterLen && toCenterLen<=16.0f) {
						m_isFixPositionDone=true;
					} else {
						// Solves (t−d)²+s = d² for d, with t = toSideLen and s = sideSize. This
						// gives the point on the axis that is as far from the estimate as from the
						// enemy. Example: t=1 and s=3 give d=2.
						float next=(toSideLenSqr+sideSize)/(2*toSideLen);
						Vector3 nextPos=toCenter-next*toCenterDir;
						nextPos.z*=DHCharacter.m_moveYRecip;
                        nextPos+=m_targetPosition;	
						moveToPosition(nextPos,false,false);				
					}
				} else {
					m_isFixPositionDone=true;
				}
			}
    }
    /// <summary>
    /// Maps the server's x/y onto world x/z. The timer starts at 0.2 minus duration, so a duration
    /// of 0.5 gives −0.3. The estimate therefore only starts moving forward once 0.3 seconds of
    /// frame time have built up.
    /// </summary>
    public void fixPosition(Position src,Position target,float duration) {
        m_fixPosition=new Vector3(target.x,0,target.y);//去掉时差，放到改变方向处理
        m_fixPositionWaitTime=0.2f-duration;
        m_isFixPositionDone=false;        
    }
	public override void letRoleIdle(float fadeTime) {
        base.letRoleIdle(fadeTime);
		 
        bool isAttacked=false;
        // The pending action runs only if the player is in a team, or is inside the attack
        // rectangle around this enemy. That rectangle is widened by 65% of the player's speed, or
        // by 0.1 when the player is not moving. The action is discarded afterwards either way.
        if(m_delayedAction!=null) {
            // 判断是不是太快了，限制之后再走
            Vector3 pp=DHMain.playerFunction.T_transform.position;
            Vector4 attackRect=m_delayedAction.AttackRect;
            float backup=DHMain.playerFunction.Speed*0.65f;
            bool inTeam=TeamWindowMain.m_staTeamerList.Count > 0;
            if( DHMain.playerFunction.MoveType==DH_MOVE_TYPE.kMoveNone)
                backup=0.1f;
            if(inTeam || (pp.x>=T_transform.position.x-attackRect.z-attackRect.x-backup && pp.x<=T_transform.position.x+attackRect.z+attackRect.x+backup
                && pp.z>=T_transform.position.z+attackRect.y-backup && pp.z<=T_transform.position.z+attackRect.w+attackRect.y+backup)) {
                isAttacked=wantToAttackTarget(pp,m_delayedAction,true);
            }
            m_delayedAction=null;
		}
		
        // If no attack happened, the correction continues. Once it is finished, the enemy walks to
        // the target if it is more than 0.2 units away (0.04 squared).
        if(!isAttacked) {
		    if(!m_isFixPositionDone) {
			    moveToEstimatedPosition(false,Vector3.zero,Vector3.zero,0);           
		    }
		    if(m_isFixPositionDone) {
		        if((T_transform.position-m_targetPosition).sqrMagnitude>0.04f)
              	    moveToPosition(m_targetPosition,false,false);			    
		    }
        }
	}

	/// <summary>
	/// Clamps the server destination to the scene bounds, using the same inset as the estimate.
	/// </summary>
	public override void  moveByServer(Vector3 position) {
		Vector3 pos=position;
		
		//将预期位置限制在边上
		float radius=0.5f;
		if(DHMain.currentScene!=null) {
			if(controller!=null) {
				radius=controller.radius;
			}
			if(pos.x>DHMain.currentScene.m_sceneLimitMaxX-radius) {
				pos.x=DHMain.currentScene.m_sceneLimitMaxX-radius;
			} else if(pos.x<DHMain.currentScene.m_sceneLimitMinX+radius) {
				pos.x=DHMain.currentScene.m_sceneLimitMinX+radius;
			}
			if(pos.z>DHMain.currentScene.m_sceneLimitMaxZ-radius) {
				pos.z=DHMain.currentScene.m_sceneLimitMaxZ-radius;
			} else if(pos.z<DHMain.currentScene.m_sceneLimitMinZ+radius) {
				pos.z=DHMain.currentScene.m_sceneLimitMinZ+radius;
			}
		}
		
		if(!m_isFixPositionDone) {		
            moveToEstimatedPosition(true,pos,Vector3.zero,0);
		}
		// A separate check rather than an else, because the estimation call above may have just
		// finished the correction.
		if(m_isFixPositionDone) {
			m_targetPosition=pos;
			moveToPosition(m_targetPosition,false,false);
		}
	}
    /// <summary>
    /// Being hit ends any pending correction and re-anchors the fix position at the hit target
    /// position.
    /// </summary>
    public override void BeHitHandler(DHBullet bullet) { 
        base.BeHitHandler(bullet);

        m_fixPositionWaitTime=0.0f;
		m_isFixPositionDone=true;
		m_fixPosition=m_beHitTartgetPosition;        
	}

    private float m_fixPositionWaitTime=0.0f;

    private float m_fixAttackPosTimer=0.0f;

	private bool m_isFixPositionDone=true;
	private Vector3 m_fixPosition=Vector3.zero;
	private Vector3 m_targetPosition=Vector3.zero;    
    private DHAction m_delayedAction=null;
    public bool attackByServer(Vector3 srcPos,Vector3 dstPos,DHAction action,bool sendMsg) {
        return false;
    }
    /// <summary>
    /// Only damage-dealing buffers that the local player applied are reported. The current x/z are
    /// sent as the hit's source and destination, with duration −1.
    /// </summary>
    public override void debuffDamege(DHBuffer buffer) {
        if(buffer==null || !buffer.m_isDamaged || buffer.m_sourceCid!=DHMain.playerFunction.cid) {
            return;
        }
        Cmd.BattleClientSkillHitted hitEnd=new Cmd.BattleClientSkillHitted();
        hitEnd.sid=buffer.m_sourceSkill;
        Cmd.BeHitInfo be=new Cmd.BeHitInfo();
        be.cid=cid;
        be.srcPos=new Cmd.Position();
        be.srcPos.x=T_transform.position.x;
        be.srcPos.y=T_transform.position.z;
        be.desPos=be.srcPos;
        be.duration=-1.0f;
        hitEnd.beHitInfo.Add(be); 
        DHMain.App.SendNetworkMsg<Cmd.BattleClientSkillHitted>(MsgNode.E_CMD.BATTLE_CLIENT_SKILL_HITTED, hitEnd);
    }
}
