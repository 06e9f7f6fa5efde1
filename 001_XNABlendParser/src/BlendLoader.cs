namespace XNA.Blend.Parser
{

    using System.Collections.Generic;
    using System.IO;


    /// <summary>
    /// The BlendLoader contains methods to load Blender .blend files.
    /// </summary>
    internal class BlendLoader
    {

        private FileHeader FileHeader;

        private FileBlock SDNABlock;

        List<FileBlock> FileBlocks;


        /// <summary>
        /// Reads the whole file in one pass, keeps the catalog block apart and parses every kept
        /// block only after the stream is closed, since parsing needs the catalog.
        /// </summary>
        internal void Load(string path)
        {

            // Initialize.
            var reader = new BlendReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));


            try
            {
                // Read FileHeader.
                FileHeader = new FileHeader();
                FileHeader.Read(reader);


                // Read blocks.
                FileBlocks = new List<FileBlock>();

                FileBlock fileBlock;
                do
                {

                    // Read the block.
                    fileBlock = new FileBlock();
                    // Each block needs the header before reading, as the header fixes the byte order
                    // and pointer size the block is read with.
                    fileBlock.FileHeader = FileHeader;
                    fileBlock.Read(reader);


                    // Filter for no certain blocks.
                    if (fileBlock.Code == "DNA1")
                    {
                        SDNABlock = fileBlock;
                        // The catalog block is stored apart and never joins FileBlocks, so it is not
                        // emitted as an ordinary block.
                        continue;
                    }
                    if (fileBlock.Code == "TEST")
                    {
                        continue;
                    }
                    // Thumbnails, bitmaps, sounds and untyped blocks over 1000 bytes are read past but
                    // dropped, so they never reach the XML.
                    if (fileBlock.DataBlockType == 236)
                    {
                        // Ignore ThumbNails for now.
                    }
                    else if (fileBlock.DataBlockType == 181)
                    {
                        // Ignore Bitmaps for now.
                    }
                    else if (fileBlock.DataBlockType == 248)
                    {
                        // Ignore Sounds for now.
                    }
                    else if (fileBlock.DataBlockType == 0 &&
                        fileBlock.DataSize > 1000)
                    {
                        // Ignore data blocks with a lot of data.
                        // Because I have not analized those yet.
                    }
                    else
                    {
                        FileBlocks.Add(fileBlock);
                    }


                } while (fileBlock.IsLast == false);
            }
            finally
            {
                // Close the stream, also when a header or block fails to read.
                reader.Close();
            }


            // Parse the data.
            SDNABlock.ParseData();
            // Every kept block is parsed against the first data block of the catalog; a file
            // without a DNA1 block fails here.
            foreach (var fb in FileBlocks)
            {
                fb.ParseData(
                    (SDNACatalog)SDNABlock.DataBlocks[0]);
            }


        }


        /// <summary>
        /// Valid only after Load has run, since SDNABlock is set there.
        /// </summary>
        internal SDNACatalog GetCatalog()
        {

            return (SDNACatalog)SDNABlock.DataBlocks[0];

        }


        internal BlendDocument Transform2Xml()
        {
            // Create new xml document.
            var doc = new BlendDocument();
            // The declaration must be the first child, before the header element.
            doc.AppendChild(
                doc.CreateXmlDeclaration("1.0", "UTF-8", "yes"));


            // Create the header element.
            doc.AppendChild(
                FileHeader.Transform2XML(doc, 
                    (SDNACatalog)SDNABlock.DataBlocks[0]));

            // Create all filebocks and add them to the document.
            foreach (var fb in FileBlocks)
            {
                var elm = fb.Transform2XML(doc, (SDNACatalog)SDNABlock.DataBlocks[0]);
                // Blocks are appended in file order, after the header element.
                doc.AppendDocumentChild(elm);
            }


            return doc;
        }


    }

}
