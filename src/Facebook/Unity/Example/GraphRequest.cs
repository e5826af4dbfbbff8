/*
 * Draws an FB.API menu with a 128-pixel box whose texture comes either from the Graph API's
 * /me/picture response or from a screenshot of the current frame. Both paths write the same
 * profilePic field, so whichever finishes last is what the box shows.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;

namespace Facebook.Unity.Example
{
	internal class GraphRequest : MenuBase
	{
		private string apiQuery;
		private Texture2D profilePic;

		protected override void GetGui()
		{
			SetTitle("FB.API");
			GUILayout.Space(20);
			GUILayout.Label("Profile photo:");
			GUILayout.BeginHorizontal();
			GUILayout.Box(this.profilePic, GUILayout.Width(128), GUILayout.Height(128));
			GUILayout.BeginVertical();
			if (this.Button("Get profile photo"))
			{
				FB.API("/me/picture", HttpMethod.GET, this.ProfilePhotoCallback);
			}

			if (this.Button("Take screenshot"))
			{
				this.StartCoroutine(this.TakeScreenshot());
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}

		private void ProfilePhotoCallback(IGraphResult result)
		{
			if (result.Error != null)
			{
				this.LastResponseTexture = null;
				return;
			}

			this.profilePic = result.Texture;
		}

		private IEnumerator TakeScreenshot()
		{
			// Waiting for the end of the frame lets ReadPixels copy a fully rendered screen.
			yield return new WaitForEndOfFrame();

			var width = Screen.width;
			var height = Screen.height;
			var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
			// Read screen contents into the texture
			tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
			// Apply uploads the read pixels to the GPU; without it the box would draw the
			// texture's earlier contents.
			tex.Apply();
			this.profilePic = tex;
		}
	}
}
