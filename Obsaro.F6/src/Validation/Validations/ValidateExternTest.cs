/*
 * Checks an ExternStep before it runs: the resolved executable must be set and exist, a working
 * directory must be rooted and existing or creatable, an enabled input stream must name an
 * existing file, and enabled output and error streams must point into a writable folder. Each
 * failure adds its own error to one result, so several are reported together, and tests that are
 * not an ExternStep pass with no messages.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Permissions;

using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    /// <summary>
    /// Validate that ExternStep's executable path is set.
    /// </summary>
    internal class ValidateExternTest : F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();

            var externStep = oTest as ExternStep;
            if (externStep == null)
            {
                return result;
            }
            // A blank path reports only ExternNoExePath; the existence check runs only for a
            // non-blank path.
            if (string.IsNullOrWhiteSpace(externStep.ResolvedPath))
            {
                result.AddError(EValidationMessages.ExternNoExePath);
            }
            else if (File.Exists(externStep.ResolvedPath) == false)
            {
                result.AddError(EValidationMessages.ExternExePathDoesntExist);
            }
            if (!string.IsNullOrWhiteSpace(externStep.WorkingDirectory))
            {
                if (!Path.IsPathRooted(externStep.WorkingDirectory))
                {
                    result.AddError(EValidationMessages.ExternWorkingFolderInvalid);
                }
                else if (Directory.Exists(externStep.WorkingDirectory) == false)
                {
                    // A missing rooted directory is created as a side effect of validating, and
                    // only a failure to create it is reported.
                    try
                    {
                        Directory.CreateDirectory(externStep.WorkingDirectory);
                    }
                    catch (Exception)
                    {
                        result.AddError(EValidationMessages.ExternWorkingFolderDoesntExist);
                    }
                }
            }

            // Input is checked only when enabled and its IOHandling is not None, and its path is
            // tested as given, without the working directory.
            if (externStep.Input.Enabled && externStep.Input.IOHandling != EIOHandling.None)
            {
                if (string.IsNullOrWhiteSpace(externStep.Input.Path))
                {
                    result.AddError(EValidationMessages.ExternInputFilePathEmpty);
                }
                else if (!File.Exists(externStep.Input.Path))
                {   //it can't be relative at this point
                    result.AddError(EValidationMessages.ExternInputFilePathNotFound);
                }
            }

            if (externStep.Output.Enabled && externStep.Output.IOHandling != EIOHandling.None)
            {
                // A blank path adds its error but does not skip the write check below.
                if (string.IsNullOrWhiteSpace(externStep.Output.Path))
                {
                    result.AddError(EValidationMessages.ExternOutputFilePathEmpty);
                }
                // The path counts as writable if it is rooted and its folder passes
                // CanWriteToFolder, or if combining it with the working directory gives a rooted
                // path whose folder passes; for example, out\log.txt with working directory C:\Run
                // checks C:\Run\out.
                bool canWrite = false;
                if (Path.IsPathRooted(externStep.Output.Path) && CanWriteToFolder(Path.GetDirectoryName(externStep.Output.Path)))
                {
                    canWrite = true;
                }
                else
                {   //try to combine with the workingdirectory
                    var sPath = Path.Combine(externStep.WorkingDirectory ?? string.Empty, externStep.Output.Path ?? string.Empty);
                    if(Path.IsPathRooted(sPath) && CanWriteToFolder(Path.GetDirectoryName(sPath)))
                    {
                        canWrite = true;
                    }
                }
                if (!canWrite)
                {
                    result.AddError(EValidationMessages.ExternOutputFileCannotWrite);
                }
            }
            // The error stream follows the same rules as the output stream, with its own pair of
            // errors.
            if (externStep.Error.Enabled && externStep.Error.IOHandling != EIOHandling.None)
            {
                if (string.IsNullOrWhiteSpace(externStep.Error.Path))
                {
                    result.AddError(EValidationMessages.ExternErrorFilePathEmpty);
                }

                bool canWrite = false;
                if (Path.IsPathRooted(externStep.Error.Path) && CanWriteToFolder(Path.GetDirectoryName(externStep.Error.Path)))
                {
                    canWrite = true;
                }
                else
                {   //try to combine with the workingdirectory
                    var sPath = Path.Combine(externStep.WorkingDirectory ?? string.Empty, externStep.Error.Path ?? string.Empty);
                    if (Path.IsPathRooted(sPath) && CanWriteToFolder(Path.GetDirectoryName(sPath)))
                    {
                        canWrite = true;
                    }
                }
                if (!canWrite)
                {
                    result.AddError(EValidationMessages.ExternErrorFileCannotWrite);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a permission set holding only write access to sPath and reports whether the
        /// current AppDomain's permission set contains it.
        /// </summary>
        private bool CanWriteToFolder(string sPath)
        {
            var ps = new PermissionSet(PermissionState.None);
            var ioPerm = new FileIOPermission(FileIOPermissionAccess.Write, sPath);
            ps.AddPermission(ioPerm);

            return ps.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet);
        }
    }
}
