/*
 * Wraps a padding transform that is chosen lazily on first use. Initialization uses the fallback
 * from TransformFactory.bpz unless primary-only is set or that factory returns null; otherwise it
 * uses StandardTransform. If a call on the fallback throws, the holder is swapped under the lock
 * for a new primary and the call is retried once. Failures of the primary propagate to the caller.
 * The size limits come from the bit length that the parameters report.
 */
using System;
using System.Security.Cryptography;

internal sealed class RetryingCipherTransform : IRandomizedPadding, IDisposable
{
	private readonly CipherParameters _parameters;

	private readonly bool _forEncryption;

	private readonly bool _usePrimaryOnly;

	private readonly int _minimumSize;

	private readonly int _maximumSize;

	private TransformHolder _holder;

	private bool _initialized;

	private readonly object _lock = new object();

	public RetryingCipherTransform(bool forEncryption, CipherParameters parameters, bool usePrimaryOnly = false)
	{
		_forEncryption = forEncryption;
		_parameters = parameters;
		_usePrimaryOnly = true;
		int d = parameters.bvd().byp();
		_minimumSize = ComputeMinimumSize(d, forEncryption);
		_maximumSize = ComputeMaximumSize(d, forEncryption);
	}

	public bool IsEncrypting()
	{
		return _forEncryption;
	}

	public int GetMinimumSize()
	{
		return _minimumSize;
	}

	public int GetMaximumSize()
	{
		return _maximumSize;
	}

	/// <summary>
	/// Encryption gives (bitLength - 1) / 8 here and (bitLength + 7) / 8 as maximum, while
	/// decryption swaps them. For example, 2048 bits give a minimum of 255 and a maximum of 256 for
	/// encryption.
	/// </summary>
	private static int ComputeMinimumSize(int bitLength, bool forEncryption)
	{
		if (forEncryption)
		{
			return (bitLength - 1) / 8;
		}
		return (bitLength + 7) / 8;
	}

	private static int ComputeMaximumSize(int bitLength, bool forEncryption)
	{
		if (forEncryption)
		{
			return (bitLength + 7) / 8;
		}
		return (bitLength - 1) / 8;
	}

	public int GenerateWithRng(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, RandomNumberGenerator random)
	{
		EnsureInitialized();
		// The holder is read once so the filter tests the transform that actually failed, even if
		// another thread swaps _holder meanwhile.
		TransformHolder holder = _holder;
		try
		{
			return holder.Transform.GenerateWithRng(input, inputOffset, inputLength, output, outputOffset, random);
		}
        catch when (holder.IsFallback)
        {
            // Only a failing fallback is replaced. The retry runs on whatever primary _holder now
            // holds, which may be one that another thread installed.
            SwitchToPrimary();
            holder = _holder;
            return holder.Transform.GenerateWithRng(input, inputOffset, inputLength, output, outputOffset, random);
        }
    }

    private sealed class TransformHolder

    {
        public bool IsFallback;

        public IRandomizedPadding Transform;
    }

    private void SwitchToPrimary()
	{
        object obj = _lock;
        System.Threading.Monitor.Enter(obj);
        try
        {
            // Rechecked under the lock so that concurrent failures build just one primary. Errors
            // while disposing the old transform are ignored.
            if (!_holder.IsFallback)
            {
                return;
            }
            try
            {
                (_holder.Transform as IDisposable)?.Dispose();
            }
            catch
            {
            }
            IRandomizedPadding obj2 = CreatePrimaryTransform(_forEncryption, _parameters);
            if (obj2 == null)
            {
                throw new InvalidOperationException();
            }

            _holder = new TransformHolder
            {
                IsFallback = false,
                Transform = obj2
            };
        }
        finally
        {
            System.Threading.Monitor.Exit(obj);
        }
    }

	private void EnsureInitialized()
	{
        if (_initialized)
		{
			return;
		}
		object obj = _lock;
		System.Threading.Monitor.Enter(obj);
		try
		{
			if (_initialized)
			{
				return;
			}
			IRandomizedPadding transform;
			if (_usePrimaryOnly || (transform = CreateFallbackTransform(_forEncryption, _parameters)) == null)
			{
				transform = CreatePrimaryTransform(_forEncryption, _parameters);
				if (transform == null)
				{
					throw new InvalidOperationException();
				}
				_holder = new TransformHolder
				{
					IsFallback = false,
					Transform = transform
				};
			}
			else
			{
				_holder = new TransformHolder
				{
					IsFallback = true,
					Transform = transform
				};
			}
			_initialized = true;
		}
		finally
		{
			System.Threading.Monitor.Exit(obj);
		}
	}

	protected IRandomizedPadding CreatePrimaryTransform(bool forEncryption, CipherParameters parameters)
	{
		return new StandardTransform(forEncryption, parameters);
	}

	protected IRandomizedPadding CreateFallbackTransform(bool forEncryption, CipherParameters parameters)
	{
		return TransformFactory.bpz(forEncryption, parameters);
	}

	public void Dispose()
	{
		// Only a disposable transform is released, and the holder is cleared only in that case.
		if (((_holder != null) ? _holder.Transform : null) is IDisposable disposable)
		{
			disposable.Dispose();
			_holder = null;
		}
	}
}
