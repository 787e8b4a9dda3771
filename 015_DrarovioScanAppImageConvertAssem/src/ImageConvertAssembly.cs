using System;
using System.Linq;
using System.Text;
namespace Drarovio.ScanApp.ImageConvertAssembly
{
    class ImageConvertAssembly
    {
        //Import our image convert dll
        [System.Runtime.InteropServices.DllImport("ImgConv.dll", EntryPoint = "ImgConvEx")]
        public static extern int ImgConvEx(string strInFilename, string strOutDirname, int nOutType, int nCompressionQuality, int nRotType, out int nNumPages, System.Text.StringBuilder sbOutFileBuf, int nOutFileBufLen);

        /* input args
            [0] output folder
            [1] output file type
            [2] compression quality
            [3] rotation
         */
        static int Main(string[] args)
        {
            //there are mandatory arguments
            if (args.Length < 4)
                return 1;

            int nOutType = 0;
            int nCompressionQuality = 0;
            int nRotType = 0;

            //parse output file type
            if (!int.TryParse(args[1], out nOutType))
                return 1;

            //parse compression quality
            if (!int.TryParse(args[2], out nCompressionQuality))
                return 1;

            //parse rotation type
            if (!int.TryParse(args[3], out nRotType))
                return 1;

            //get output folder
            string strOutDirname = args[0];

            //get input file from std input
            string strInFilename = System.Console.ReadLine();


            int numpages = 0;
            // Stays -1 when the call is skipped or throws, so the process reports failure.
            int nRet = -1;

            // Failures to load ImgConv.dll or find its entry point are raised here as exceptions
            // and land in the catch.
            try
            {
                // A rotation value of 1 asks only for the page count, and values above 1 also
                // return the file names; zero or negative values skip the native call, so the exit
                // code stays -1.
                if (nRotType == 1)
                {
                    //call native function
                    nRet = ImgConvEx(strInFilename, strOutDirname, nOutType, nCompressionQuality, nRotType, out numpages, null, 0);

                    //return the number of pages
                    System.Console.Write(numpages);
                }
                else if (nRotType > 1)
                {
                    System.Text.StringBuilder sbOutFilenames = new System.Text.StringBuilder(100);
                    // The builder's capacity is passed as the buffer length, so the native side
                    // may write no more than 100 characters of names.
                    nRet = ImgConvEx(strInFilename, strOutDirname, nOutType, nCompressionQuality, nRotType, out numpages, sbOutFilenames, sbOutFilenames.Capacity);

                    //return the converted file names
                    System.Console.Write(sbOutFilenames.ToString());
                }
            }
            catch (Exception ex)
            {
                //Just output error, return stays -1 for fail
                System.Console.Write(ex.ToString());
            }

            
            // The native return value becomes the process exit code.
            return nRet;
        }

    }
}
