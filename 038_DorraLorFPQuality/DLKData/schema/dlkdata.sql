-- Tables of the quality data layer (DorraLor.DLKData), for MySQL/MariaDB.
CREATE TABLE IF NOT EXISTS qa_account (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  password VARCHAR(100) NULL
);
CREATE TABLE IF NOT EXISTS qa_feature (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL
);
CREATE TABLE IF NOT EXISTS qa_acceptance (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL
);
CREATE TABLE IF NOT EXISTS qa_sampling (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  frequency DOUBLE NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS qa_utensil (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  expiration DATETIME NULL
);
CREATE TABLE IF NOT EXISTS qa_document (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  document VARCHAR(500) NULL
);
CREATE TABLE IF NOT EXISTS qa_phase (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  type INT NOT NULL DEFAULT 0,
  position INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS qa_nonconformity (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL
);
CREATE TABLE IF NOT EXISTS qa_solution (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL
);
CREATE TABLE IF NOT EXISTS qa_nonconformity_solution (
  nonconformity_id INT NOT NULL,
  solution_id INT NOT NULL,
  PRIMARY KEY (nonconformity_id, solution_id)
);
CREATE TABLE IF NOT EXISTS qa_check (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  job_item_type INT NOT NULL DEFAULT 0,
  position INT NOT NULL DEFAULT 0,
  phase_id INT NULL,
  feature_id INT NULL,
  acceptance_id INT NULL,
  document_id INT NULL,
  utensil_id INT NULL,
  sampling_id INT NULL
);
CREATE TABLE IF NOT EXISTS qa_check_nonconformity (
  check_id INT NOT NULL,
  nonconformity_id INT NOT NULL,
  PRIMARY KEY (check_id, nonconformity_id)
);
CREATE TABLE IF NOT EXISTS qa_plan (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  job_item_type INT NOT NULL DEFAULT 0,
  options INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS qa_plan_check (
  plan_id INT NOT NULL,
  check_id INT NOT NULL,
  PRIMARY KEY (plan_id, check_id)
);
CREATE TABLE IF NOT EXISTS qa_plan_serie (
  plan_id INT NOT NULL,
  serie VARCHAR(50) NOT NULL,
  PRIMARY KEY (plan_id, serie)
);
-- The profile series of FP PRO: code and material.
CREATE TABLE IF NOT EXISTS fp_serie (
  code VARCHAR(50) PRIMARY KEY,
  material VARCHAR(100) NOT NULL
);
-- Jobs: location is the JobStatus of the list that holds the job (Table/Production, History), status its progress.
CREATE TABLE IF NOT EXISTS job (
  code VARCHAR(50) PRIMARY KEY,
  full_code VARCHAR(100) NULL,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  full_description VARCHAR(500) NULL,
  customer VARCHAR(255) NULL,
  site VARCHAR(255) NULL,
  location INT NOT NULL DEFAULT 1,
  status INT NOT NULL DEFAULT 1,
  end_production_date DATETIME NULL
);
CREATE TABLE IF NOT EXISTS job_item (
  job_code VARCHAR(50) NOT NULL,
  id INT NOT NULL,
  label VARCHAR(20) NULL,
  serie VARCHAR(50) NULL,
  job_item_type INT NOT NULL DEFAULT 0,
  description VARCHAR(255) NULL,
  area DOUBLE NOT NULL DEFAULT 0,
  height INT NOT NULL DEFAULT 0,
  length INT NOT NULL DEFAULT 0,
  quantity INT NOT NULL DEFAULT 1,
  image LONGBLOB NULL,
  PRIMARY KEY (job_code, id)
);
-- Checks of the plans mapped onto a job at import: job_item_id NULL for whole-job checks.
CREATE TABLE IF NOT EXISTS job_check (
  id INT AUTO_INCREMENT PRIMARY KEY,
  job_code VARCHAR(50) NOT NULL,
  job_item_id INT NULL,
  check_id INT NULL,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  position INT NOT NULL DEFAULT 0,
  job_item_type INT NOT NULL DEFAULT 0,
  phase_id INT NULL,
  sampling_id INT NULL
);
-- Check history: one set per verification of a phase, on the job or on one job item.
CREATE TABLE IF NOT EXISTS job_history_set (
  id INT AUTO_INCREMENT PRIMARY KEY,
  job_code VARCHAR(50) NOT NULL,
  job_item_id INT NULL,
  phase_id INT NULL,
  verification_date DATETIME NOT NULL
);
CREATE TABLE IF NOT EXISTS job_history_check (
  id INT AUTO_INCREMENT PRIMARY KEY,
  set_id INT NOT NULL,
  name VARCHAR(100) NOT NULL,
  description VARCHAR(255) NULL,
  position INT NOT NULL DEFAULT 0,
  verification_date DATETIME NOT NULL,
  status INT NOT NULL DEFAULT 0,
  job_item_type INT NOT NULL DEFAULT 0,
  account VARCHAR(100) NULL,
  note VARCHAR(1000) NULL,
  feature_id INT NULL,
  acceptance_id INT NULL,
  sampling_id INT NULL,
  document_id INT NULL,
  utensil_id INT NULL,
  phase_id INT NULL,
  nonconformity_id INT NULL,
  solution_id INT NULL
);
