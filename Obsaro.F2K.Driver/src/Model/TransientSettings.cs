            /*
             * Holds a transient waveform for one source: the sample arrays for the source and its
             * two outputs, the range of coefficients and the number of loops to play, the playback
             * rate and a maximum amplitude. Checksum and Duration are both derived from Sample
             * alone.
             */
            namespace Obsaro.F2K.Driver.Model
            {
                internal class TransientSettings
                {
                    internal TransientSettings(Source parent)
                    {
                        Parent = parent;
                    }

                    internal Source Parent { get; private set; }

                    internal short[] Sample { get; set; }
                    internal short[] Output1Sample { get; set; }
                    internal short[] Output2Sample { get; set; }
                    internal int FirstCoefficientToPlay { get; set; }
                    internal int LastCoefficientToPlay { get; set; }
                    internal int NumberOfLoops { get; set; }
                    internal int Rate { get; set; }
                    internal int MaxAmplitude { get; set; }

                    /// <summary>
                    /// Adds every sample read as unsigned 16-bit, so -1 contributes 65535. Example:
                    /// samples {1, -1} give 65536. A null Sample throws here, whereas Duration
                    /// handles it.
                    /// </summary>
                    internal int Checksum
                    {
                        get
                        {
                            int checksum = 0;

                            for (int i = 0, value = Sample.Length; i < value; i++)
                            {
                                ushort value1 = (ushort)Sample[i];
                                checksum = checksum + value1;
                            }

                            return checksum;
                        }
                    }

                    /// <summary>
                    /// A null Sample gives -1. Otherwise the value is the sample count times one
                    /// million divided by Rate, truncated. Example: 1000 samples at Rate 10000 give
                    /// 100000.
                    /// </summary>
                    internal int Duration
                    {
                        get
                        {
                            if (Sample == null)
                                return -1;
                            else
                                return (int)(1000000.0 * Sample.Length / Rate);
                        }
                    }
                }
            }
