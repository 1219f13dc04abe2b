using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its managers in statics, as Unity does, so one scene runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new load of the example's scene.
/// </summary>
public abstract class cSceneTest
{
	protected cMasterManager M;
	protected cGameManager Game;
	protected cUIManager UI;

	protected cSceneTest()
	{
		cScene.Load();
		M = cMasterManager.GetInstance();
		Game = M.m_GameManager;
		UI = M.m_UIMAnager;
	}

	// What the stand-ins print while the action runs.
	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static void PressAndRender(cButton.eButton button)
	{
		cScene.Press(button);
		cScene.Frame();
	}
}
