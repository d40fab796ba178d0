// Plays the commands of a session, one per line, on the scene: the engine's part of the game.
// seed N | right N [shift] | left N [shift] | wait N | attack | dodge | key K | click NAME |
// type TEXT | show. N counts frames; # starts a comment.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Commands
{
	/// <summary>
	/// Set when Application.quitting fires. From then on Frames runs no more frames, and Program
	/// stops reading commands.
	/// </summary>
	public bool quit;
	Scene scene;

	public Commands(Scene scene)
	{
		this.scene = scene;
		Application.quitting += () => quit = true;
	}

	public void Run(string line)
	{
		int hash = line.IndexOf('#');
		// Everything from the first # on is dropped before the split. At most two words come out,
		// so "type hello world" keeps "hello world" whole as the argument.
		string[] words = (hash < 0 ? line : line.Substring(0, hash)).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "seed":
				UnityEngine.Random.InitState(int.Parse(rest));
				break;
			case "right":
			case "left":
				string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				// Only an exact second word "shift" holds LeftShift. For example, "right 30 shift"
				// runs 30 frames with the axis at 1 and shift held.
				bool shift = args.Length > 1 && args[1] == "shift";
				Input.SetAxis("Horizontal", words[0] == "right" ? 1 : -1);
				Input.SetKey("LeftShift", shift);
				Frames(int.Parse(args[0]));
				// Axes keep their value until set again, so without these resets the player would
				// keep moving.
				Input.SetAxis("Horizontal", 0);
				Input.SetKey("LeftShift", false);
				break;
			case "wait":
				Frames(int.Parse(rest));
				break;
			case "attack":
			case "dodge":
				// Attack and dodge share the Fire1 axis, at +1 and -1, for a single frame.
				Input.SetAxis("Fire1", words[0] == "attack" ? 1 : -1);
				Frames(1);
				Input.SetAxis("Fire1", 0);
				break;
			case "key":
				Input.SetKey(rest, true);
				// The key is pressed and let go before the frame runs. That frame sees both
				// GetKeyDown and GetKeyUp for it, but GetKey is already false.
				Input.SetKey(rest, false);
				Frames(1);
				break;
			case "click":
				GameObject target = GameObject.Find(rest);
				if (target == null)
				{
					Console.WriteLine("nothing called " + rest + " to click");
					break;
				}
				// The target's world position is turned into screen coordinates through the main
				// camera. One frame of Fire1 then stands for the click.
				Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
				Input.SetAxis("Fire1", 1);
				Frames(1);
				Input.SetAxis("Fire1", 0);
				break;
			case "type":
				// inputString is cleared at the end of every frame, so the text is seen for one
				// frame only. Return follows in the next frame.
				Input.inputString = rest;
				Frames(1);
				Input.SetKey("Return", true);
				Input.SetKey("Return", false);
				Frames(1);
				break;
			case "show":
				Console.Write(Show());
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	void Frames(int n)
	{
		for (int i = 0; i < n && !quit; i++)
		{
			Engine.Frame();
		}
	}

	// What a player would see on screen, read from the scene.
	public string Show()
	{
		float x = scene.camera.transform.position.x;
		List<string> lines = new List<string>();
		// A y angle below 90 counts as facing right.
		lines.Add("camera x = " + x.ToString("F2") + ", arm faces " + (scene.arm.transform.rotation.eulerAngles.y < 90 ? "right" : "left"));
		string letters = "";
		foreach (Transform letter in scene.hpbar.transform)
		{
			if (letter.localPosition.y < 2.5f)
			{
				// G1 and G2 both print as G.
				letters += " " + letter.name.TrimEnd('1', '2');
			}
		}
		lines.Add("letters:" + letters);
		lines.Add("hand: " + scene.arm.GetComponent<Bob>().bearnormal.renderer.material.mainTexture.name);
		lines.Add(scene.info.GetComponent<GUIText>().text);
		string near = "";
		foreach (GameObject animal in GameObject.FindGameObjectsWithTag("Paper"))
		{
			Vector3 p = animal.transform.position;
			// Only objects within 9 units of the camera's x on either side are listed.
			if (Math.Abs(p.x - x) < 9)
			{
				GameObject gun = animal.GetComponent<enemybob>().bang;
				near += " " + animal.name + " at " + p.x.ToString("F1") + "," + p.y.ToString("F1") + (gun == null ? "" : gun.transform.localPosition.y > -2 ? " gun up" : " gun down") + ";";
			}
		}
		foreach (Transform tile in scene.manager.transform)
		{
			foreach (Transform prop in tile)
			{
				// A tile tagged Paper adds nothing, because break leaves it at its first child;
				// Paper-tagged objects are already listed by the loop above.
				if (tile.gameObject.tag == "Paper")
				{
					break;
				}
				if (Math.Abs(prop.position.x - x) < 9)
				{
					near += " " + prop.name + " at " + prop.position.x.ToString("F1") + ";";
				}
			}
		}
		lines.Add("in view:" + near);
		// The panel is built at local y 0, and it counts as shown only while it is below 5.
		if (scene.panel.transform.localPosition.y < 5)
		{
			string panel = "panel:";
			foreach (Transform part in scene.panel.transform)
			{
				TextMesh text = part.GetComponent<TextMesh>();
				if (text != null && text.text != "")
				{
					panel += " " + part.name + " = " + text.text + ";";
				}
			}
			lines.Add(panel);
		}
		// The trailing newline makes each show output end its own block.
		return string.Join(Environment.NewLine, lines) + Environment.NewLine;
	}
}
