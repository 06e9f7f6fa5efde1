#region Using directives

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using XNA.Blend.Parser;
using Microsoft.Xna.Framework;

#endregion

namespace XNA.Blend
{
	/// <summary>
	/// This class will be instantiated by the XNA Framework Content Pipeline
	/// to import an asset to a well defined object for runtime use.
	/// </summary>
	[ContentImporter (".blend", CacheImportedData = true, DefaultProcessor = "ModelProcessor")]
	public class BlendImporter : ContentImporter<NodeContent>
	{
		/// <summary>
		/// Called by the XNA Framework when importing a blend file.
		/// </summary>
		public override NodeContent Import (string filename, ContentImporterContext context)
		{
			ContentIdentity identity = new ContentIdentity (filename);
			identity.SourceTool = "BlendImporter";

			BlendParser parser = new BlendParser ();

			// The parser receives the identity so that it can tie errors to this file; the
			// identity is then set on the returned root node as well.
			NodeContent node = parser.Parse (filename, context, identity);

			node.Identity = identity;

			return node;
		}
	}
}
