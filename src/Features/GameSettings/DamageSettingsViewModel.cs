/*
 * The game's damage settings: when a car retires or is damaged after hitting a wall or another
 * car, after how many seconds yellow flags show for a stationary car, and after how many seconds
 * a retired car is removed.
 */
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.GameSettings
{
    public class DamageSettingsViewModel : BaseViewModel
    {
        private short _retireAfterHittingWall;
        public short RetireAfterHittingWall
        {
            get => _retireAfterHittingWall;
            set => SetProperty(ref _retireAfterHittingWall, value, () => RetireAfterHittingWall);
        }

        private short _retireAfterHittingOtherCar;
        public short RetireAfterHittingOtherCar
        {
            get => _retireAfterHittingOtherCar;
            set => SetProperty(ref _retireAfterHittingOtherCar, value, () => RetireAfterHittingOtherCar);
        }

        private short _damageAfterHittingWall;
        public short DamageAfterHittingWall
        {
            get => _damageAfterHittingWall;
            set => SetProperty(ref _damageAfterHittingWall, value, () => DamageAfterHittingWall);
        }

        private short _damageAfterHittingOtherCar;
        public short DamageAfterHittingOtherCar
        {
            get => _damageAfterHittingOtherCar;
            set => SetProperty(ref _damageAfterHittingOtherCar, value, () => DamageAfterHittingOtherCar);
        }

        private byte _yellowFlagsAfterSeconds;
        public byte YellowFlagsAfterSeconds
        {
            get => _yellowFlagsAfterSeconds;
            set => SetProperty(ref _yellowFlagsAfterSeconds, value, () => YellowFlagsAfterSeconds);
        }

        private byte _removeCarsAfterSeconds;
        public byte RemoveCarsAfterSeconds
        {
            get => _removeCarsAfterSeconds;
            set => SetProperty(ref _removeCarsAfterSeconds, value, () => RemoveCarsAfterSeconds);
        }
    }
}
