# Common set-up of test.sh and start.sh (sourced by both, from the repository root):
# installs what is missing, starts MariaDB, creates the program's database user and loads db/.

install_missing()
{
    if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! { [ -x /usr/sbin/mysqld ] || command -v mysqld >/dev/null; }; then
        export DEBIAN_FRONTEND=noninteractive
        apt-get update
        apt-get install -y mono-complete xvfb xauth mariadb-server
    fi
}

start_database()
{
    mkdir -p /etc/mysql/mariadb.conf.d
    printf '[mysqld]\nlower_case_table_names=1\n' > /etc/mysql/mariadb.conf.d/99-fenratra.cnf
    service mariadb start
    # A server that was already running has not read the setting yet.
    if [ "$(mysql -uroot -N -e 'SELECT @@lower_case_table_names')" != 1 ]; then
        service mariadb restart
    fi
    mysql -uroot <<'EOF'
CREATE USER IF NOT EXISTS 'smartcom'@'localhost' IDENTIFIED BY 'smartcom';
CREATE USER IF NOT EXISTS 'smartcom'@'127.0.0.1' IDENTIFIED BY 'smartcom';
GRANT ALL PRIVILEGES ON `fenratra_lab`.* TO 'smartcom'@'localhost', 'smartcom'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `license_db`.* TO 'smartcom'@'localhost', 'smartcom'@'127.0.0.1';
EOF
    mysql -uroot < db/schema.sql
    mysql -uroot < db/license_db.sql
}

setup_all()
{
    install_missing
    start_database
    export MONO_IOMAP=all
}
