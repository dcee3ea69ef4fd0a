/*
 * Creates and tracks world entities and draws screen overlays for the script. The spawn methods
 * request a model, wait for it and for the new entity to exist, then apply flags. They file the
 * result into shared lists chosen by instance fields such as lpl, atta, isdepolist, atl, bad and
 * addtoentranceblips, so callers must set those fields before calling. Each spawn leaves its
 * newest entity in a shared field (objblip, temproprdr, tveh, tped) that callers and other helpers
 * read right after. The sprite helpers draw for one frame per call and only request the texture
 * dictionary until it has loaded, so they must be called every frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

namespace OpenWorldInteriors
{
	public partial class OpenWorldInteriors : Script
	{
		/// <summary>
		/// Shows the caller's text as a help message, first calling a native by raw hash with the
		/// player ped and true, and sets st to 2000 ms past the current game time.
		/// </summary>
		private void Displayhelp(string text)
		{
			Function.Call((Hash)0x9D64D7405520E3D3, new InputArgument[]
			{
				Game.Player.Character,
				true
			});
			st = Game.GameTime + 2000;
			// The help text uses the "STRING" format with the caller's text inserted as a single
			// substring component; in the END call, true turns the beep on and -1 is passed as the
			// duration.
			Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, new InputArgument[]
			{
				"STRING"
			});
			Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, new InputArgument[]
			{
				text
			});
			Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, new InputArgument[]
			{
				0,
				0,
				true,
				-1
			});
		}

		/// <summary>
		/// Prepares shared state for a table grab: it stores the prop, blip and label, resets the
		/// cash-sound and backing flags, sets lootcam, and picks the animation dictionary, clip and
		/// two range values from the label. Setting tablestep to 30 comes last, so every field
		/// above is already in place when step logic reads that value.
		/// </summary>
		private void createtablelootingscene(Prop loot, Blip blip, string text)
		{
			cashsoundplayed = false;
			lootcam = true;
			backingass2 = false;
			cashtable1blip2 = blip;
			textlooting = text;
			cashprop2 = loot;
			// Only the exact labels "Gold" and "Drives" use the gold grab clip with ranges 0.33
			// and 0.36; any other label, including null, gets the cash clip with 0.45 and 0.4.
			if (text == "Gold" || text == "Drives")
			{
				tablerangefloat2 = 0.33f;
				bagrangefloat2 = 0.36f;
				cashorgoldanimtable22 = "grab_gold";
				cashorgoldanimtable21 = "anim@scripted@heist@ig1_table_grab@gold@male@";
			}
			else
			{
				tablerangefloat2 = 0.45f;
				bagrangefloat2 = 0.4f;
				cashorgoldanimtable22 = "grab_cash";
				cashorgoldanimtable21 = "anim@scripted@heist@ig1_table_grab@cash@male@";
			}
			tablestep = 30;
		}

		/// <summary>
		/// Puts a bag on the player or takes it off by setting one clothing component with palette
		/// 2.
		/// </summary>
		private void eqbag(bool on)
		{
			if (on)
			{
				// Any ped other than the three story-character models uses component 5 with
				// drawable 45 for on and 0 for off; the three story characters use component 9
				// with drawable 1 or 0 instead.
				if (Game.Player.Character.Model != "player_zero" && Game.Player.Character.Model != "player_two" && Game.Player.Character.Model != "player_one")
				{
					Function.Call(Hash.SET_PED_COMPONENT_VARIATION, new InputArgument[]
					{
						Game.Player.Character,
						5,
						45,
						0,
						2
					});
					return;
				}
				Function.Call(Hash.SET_PED_COMPONENT_VARIATION, new InputArgument[]
				{
					Game.Player.Character,
					9,
					1,
					0,
					2
				});
				return;
			}
			else
			{
				if (Game.Player.Character.Model != "player_zero" && Game.Player.Character.Model != "player_two" && Game.Player.Character.Model != "player_one")
				{
					Function.Call(Hash.SET_PED_COMPONENT_VARIATION, new InputArgument[]
					{
						Game.Player.Character,
						5,
						0,
						0,
						2
					});
					return;
				}
				Function.Call(Hash.SET_PED_COMPONENT_VARIATION, new InputArgument[]
				{
					Game.Player.Character,
					9,
					0,
					0,
					2
				});
				return;
			}
		}

		/// <summary>
		/// Draws the timerbars all_black_bg sprite in white, centred at x 0.85 and the given y,
		/// 0.21 wide and 0.04 high. Coordinates are fractions of the screen from 0 to 1, so the
		/// default y of 0.97 sits near the bottom edge.
		/// </summary>
		private void TakeDrawSprite(float posY = 0.97f)
		{
			float posX = 0.85f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				"timerbars",
				"all_black_bg"
			});
			float width = 0.21f;
			float height = 0.04f;
			float rotation = 0f;
			Color color = Color.White;
			// Nothing is drawn on a frame where the dictionary is not loaded yet; the request
			// below starts streaming it, so repeated per-frame calls begin drawing once it
			// arrives.
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				"timerbars"
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					"timerbars",
					"all_black_bg",
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				"timerbars",
				false
			});
		}

		/// <summary>
		/// Creates a blip at pos and keeps it in objblip; sprite is cast from an int to BlipSprite,
		/// so it must be a valid sprite id.
		/// </summary>
		private void spawnblip(Vector3 pos, string name, int sprite, BlipColor color, bool isshortrange, bool showroute, bool addtolist, List<Blip> list)
		{
			objblip = World.CreateBlip(pos);
			objblip.Sprite = (BlipSprite)sprite;
			objblip.Color = color;
			objblip.Name = name;
			objblip.ShowRoute = showroute;
			objblip.IsShortRange = isshortrange;
			// When addtolist is set, the addtoentranceblips field decides the target:
			// entranceblips if it is set, otherwise objblips.
			if (addtolist)
			{
				if (addtoentranceblips)
				{
					entranceblips.Add(objblip);
					return;
				}
				objblips.Add(objblip);
			}
		}

		/// <summary>
		/// Spawns a prop, adds it to list, and also adds it to any extra lists selected by fields.
		/// If the model is not valid or not in the game archive, nothing is created or added and
		/// temproprdr keeps its earlier value.
		/// </summary>
		private void spawnproptolistrdr(string modelname, Vector3 pos, Vector3 rot, bool freeze, bool collision, List<Prop> list, bool placeOnGround = false)
		{
			Model model = new Model(modelname);
			model.Request(10000);
			if (model.IsValid && model.IsInCdImage)
			{
				temproprdr = null;
				// Request has already waited up to 10000 ms; this loop then polls every 50 ms with
				// no upper bound until the model is loaded.
				while (!model.IsLoaded)
				{
					Script.Wait(50);
				}
				// The false argument makes the prop non-dynamic; placeOnGround lets the caller
				// snap it to the ground.
				temproprdr = World.CreateProp(model, pos, rot, false, placeOnGround);
				while (!Function.Call<bool>(Hash.DOES_ENTITY_EXIST, new InputArgument[]
				{
					temproprdr
				}))
				{
					Script.Wait(50);
				}
				// When deco is set, each spawn adds an extra 100 ms pause.
				if (deco)
				{
					Script.Wait(100);
				}
				temproprdr.HasCollision = collision;
				// nextnocollision overrides the collision argument, so a caller that asks for
				// collision still gets none while that field is set.
				if (this.nextnocollision)
				{
					temproprdr.HasCollision = false;
				}
				temproprdr.FreezePosition = freeze;
				// The pillar model is also kept in lobaylist, but only while state is below 107.
				if (modelname == "ch_prop_ch_lobay_pillar" && this.state < 107)
				{
					lobaylist.Add(temproprdr);
				}
				if (isdepolist)
				{
					depolist.Add(temproprdr);
				}
				list.Add(temproprdr);
				// enemctimer gets the new prop's index in list, which equals the count before the
				// add; for example, it becomes 3 when list held 3 props.
				enemctimer = list.IndexOf(temproprdr);
				temproprdr.LodDistance = 999;
				// lpl picks one more list: 0, 1, 2 and 4 map to proplist, proplist2, truckplist
				// and proplist3, and any other value, including 3, adds nothing more.
				switch (this.lpl)
				{
				case 0:
					proplist.Add(temproprdr);
					break;
				case 1:
					proplist2.Add(temproprdr);
					break;
				case 2:
					truckplist.Add(temproprdr);
					break;
				case 4:
					proplist3.Add(temproprdr);
					break;
				}
			}
		}

		/// <summary>
		/// Creates a vehicle with heading 0 and waits until it exists. It then applies the full
		/// rotation and the lock state, adds the vehicle to vehlist2 and returns it, and also
		/// leaves it in tveh.
		/// </summary>
		private Vehicle spawnvehicle2(Model name, Vector3 pos, Vector3 rot, VehicleLockStatus lockcar)
		{
			Vehicle vehicle = World.CreateVehicle(name, pos, 0f);
			// This wait has no timeout.
			while (!Function.Call<bool>(Hash.DOES_ENTITY_EXIST, new InputArgument[]
			{
				vehicle
			}))
			{
				Script.Wait(50);
			}
			tveh = vehicle;
			tveh.Rotation = rot;
			tveh.LockStatus = lockcar;
			vehlist2.Add(tveh);
			return tveh;
		}

		/// <summary>
		/// Spawns a frozen, colliding prop into attatchlist when atta is set, otherwise into
		/// proplist2. It then attaches temproprdr to parent at bone 0, using pos and rot both as
		/// the spawn placement and as attachment offsets.
		/// </summary>
		private void spawnattatchedprop(string model, Vector3 pos, Vector3 rot, Prop parent)
		{
			if (this.atta)
			{
				spawnproptolistrdr(model, pos, rot, true, true, this.attatchlist, false);
			}
			else
			{
				spawnproptolistrdr(model, pos, rot, true, true, this.proplist2, false);
			}
			temproprdr.AttachTo(parent, 0, pos, rot);
			// After attaching, collision is set again from nextnocollision: off while that field
			// is set, on otherwise.
			if (this.nextnocollision)
			{
				temproprdr.HasCollision = false;
				return;
			}
			temproprdr.HasCollision = true;
		}

		/// <summary>
		/// Spawns a ped at pos facing heading, optionally armed. The ped is filed by the atl, bad,
		/// interiorlist and idleanims fields and left in tped.
		/// </summary>
		private void spawnpedtolist(string modelname, Vector3 pos, float heading, bool interiorlist, bool givegun, WeaponHash gun, bool equip, bool r = true)
		{
			// The names "tmh" and "tmh2" both resolve to the model name stored in the tmh field.
			if (modelname == "tmh")
			{
				modelname = this.tmh;
			}
			if (modelname == "tmh2")
			{
				modelname = this.tmh;
			}
			Model model = new Model(modelname);
			model.Request(10000);
			if (model.IsValid && model.IsInCdImage)
			{
				// Adds up to three 50 ms waits and then one 2000 ms wait, so at most 2150 ms
				// beyond Request's own wait; creation goes ahead whether or not the model has
				// loaded by then.
				if (!model.IsLoaded)
				{
					Script.Wait(50);
				}
				if (!model.IsLoaded)
				{
					Script.Wait(50);
				}
				if (!model.IsLoaded)
				{
					Script.Wait(50);
				}
				if (!model.IsLoaded)
				{
					Script.Wait(2000);
				}
				Ped ped = World.CreatePed(model, pos, heading);
				while (!Function.Call<bool>(Hash.DOES_ENTITY_EXIST, new InputArgument[]
				{
					ped
				}))
				{
					Script.Wait(50);
				}
				if (givegun)
				{
					// The ped gets 999 rounds; equip decides whether the gun is drawn at once, and
					// Select then makes it the current weapon.
					ped.Weapons.Give(gun, 999, equip, true);
					ped.Weapons.Select(gun);
				}
				if (r)
				{
					ped.RandomizeOutfit();
				}
				tped = ped;
				// Peds go into a list only when atl is set and bad is not.
				if (atl && !this.bad)
				{
					if (interiorlist)
					{
						interiorpeds.Add(ped);
					}
					else
					{
						pedlist.Add(ped);
						if (this.idleanims)
						{
							// The upper bound is exclusive, so animIndex runs from 0 to 7; values
							// 0 to 5 pick a looping idle, while 6 or 7 (two chances in eight)
							// leave the ped with no animation.
							int animIndex = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, new InputArgument[]
							{
								0,
								8
							});
							switch (animIndex)
							{
							case 0:
								this.vaultcontstring = "anim@amb@carmeet@checkout_car@";
								this.vaultcontstring2 = "smoke_male_c_base";
								break;
							case 1:
								this.vaultcontstring = "anim@amb@carmeet@checkout_car@";
								this.vaultcontstring2 = "smoke_male_c_base";
								break;
							case 2:
								this.vaultcontstring = "anim@amb@carmeet@checkout_car@";
								this.vaultcontstring2 = "male_g_idle_a";
								break;
							case 3:
								this.vaultcontstring = "anim_heist@arcase_combined@";
								this.vaultcontstring2 = "male@standing@_call@_idle_a";
								break;
							case 4:
								this.vaultcontstring = "anim_heist@arcase_combined@";
								this.vaultcontstring2 = "ped_male@_stand_withdrink@_01a@_idles_idle_b";
								break;
							case 5:
								this.vaultcontstring = "anim@amb@carmeet@checkout_car@";
								this.vaultcontstring2 = "male_g_idle_a";
								break;
							}
							// The chosen dictionary and clip stay in the shared vaultcontstring
							// fields after the call.
							if (animIndex < 6)
							{
								this.tped.Task.PlayAnimation(this.vaultcontstring, this.vaultcontstring2, 1f, -1, AnimationFlags.Loop);
							}
						}
					}
				}
				// Only when outfit randomising is off and the model is s_m_y_cop_01 does the ped
				// get a fixed head variation and a torso drawable of 0 or 1, and then join
				// coppeds.
				if (!r)
				{
					if (modelname == "s_m_y_cop_01")
					{
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, new InputArgument[]
						{
							this.tped,
							0,
							0,
							0,
							1
						});
						int torsoVariation = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, new InputArgument[]
						{
							0,
							2
						});
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, new InputArgument[]
						{
							this.tped,
							3,
							torsoVariation,
							0,
							1
						});
						this.coppeds.Add(this.tped);
					}
				}
				// A bad ped is put in the relationship group hashed from the badrel name,
				// regardless of the list handling above.
				if (this.bad)
				{
					this.tped.RelationshipGroup = Game.GenerateHash(this.badrel);
				}
			}
		}

		/// <summary>
		/// Draws the texture full screen, centred at 0.5, 0.5 with size 1 by 1 and tinted
		/// LawnGreen, and disables the phone control for this frame. Like the other sprite helpers,
		/// it only requests the dictionary until it has loaded.
		/// </summary>
		private void Backgroundcayohacking(string textureDict, string textureName)
		{
			Game.DisableControlThisFrame(2, GTA.Control.Phone);
			float posX = 0.5f;
			float posY = 0.5f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 1f;
			float height = 1f;
			float rotation = 0f;
			Color color = Color.LawnGreen;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Draws the texture in LawnGreen, centred at x 0.63 and y 0.6, a quarter of the screen
		/// wide and half of it high, and requests the dictionary on frames where it has not loaded.
		/// </summary>
		private void bigprint(string textureDict, string textureName)
		{
			float posX = 0.63f;
			float posY = 0.6f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.25f;
			float height = 0.5f;
			float rotation = 0f;
			Color color = Color.LawnGreen;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// cayobar1 to cayobar8 draw the same 0.24 by 0.07 bar at x 0.326 in the caller's colour
		/// and differ only in y. The y value steps by 0.07 from 0.358 to 0.848, which equals the
		/// bar height, so the eight bars stack edge to edge.
		/// </summary>
		private void cayobar1(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.358f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row two sits at y 0.428, which is 0.358 + 0.07, directly below row one.
		/// </summary>
		private void cayobar2(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.428f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row three sits at y 0.498.
		/// </summary>
		private void cayobar3(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.498f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row four sits at y 0.568.
		/// </summary>
		private void cayobar4(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.568f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row five sits at y 0.638.
		/// </summary>
		private void cayobar5(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.638f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row six sits at y 0.708.
		/// </summary>
		private void cayobar6(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.708f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row seven sits at y 0.778.
		/// </summary>
		private void cayobar7(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.778f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}

		/// <summary>
		/// Row eight sits at y 0.848; because the sprite is centred, its bottom edge lands at
		/// 0.883.
		/// </summary>
		private void cayobar8(string textureDict, string textureName, Color color)
		{
			float posX = 0.326f;
			float posY = 0.848f;
			Function.Call<Vector3>(Hash.GET_TEXTURE_RESOLUTION, new InputArgument[]
			{
				textureDict,
				textureName
			});
			float width = 0.24f;
			float height = 0.07f;
			float rotation = 0f;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, new InputArgument[]
			{
				textureDict
			}))
			{
				Function.Call(Hash.DRAW_SPRITE, new InputArgument[]
				{
					textureDict,
					textureName,
					posX,
					posY,
					width,
					height,
					rotation,
					color.R,
					color.G,
					color.B,
					color.A
				});
				return;
			}
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, new InputArgument[]
			{
				textureDict,
				false
			});
		}
	}
}
